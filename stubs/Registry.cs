// Stand-in for the Registry library, written from its callers in src/b4p.cs, on
// Microsoft.Win32.Registry (Mono keeps it in its own store in the home folder). It sits in
// Dbasic.Registry for the same reason as Dbasic.Bitwise (see Bitwise.cs).
namespace Dbasic.Registry {
	using Microsoft.Win32;

	public class Registry {
		private RegistryKey root;
		// 0x80000001 is the current user's root, 0x80000002 the local machine's.
		public void RootKey(uint key) {
			root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)key), RegistryView.Default);
		}
		public void CreateSubKey(string parentKey, string newKey) {
			root.CreateSubKey(parentKey == "" ? newKey : parentKey + "\\" + newKey).Close();
		}
		public void SetStringValue(string key, string name, string value) {
			using (RegistryKey opened = root.OpenSubKey(key, true))
				opened.SetValue(name, value);
		}
	}
}
