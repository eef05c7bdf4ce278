// Stand-in for the Bitwise library, written from its caller in src/b4p.cs. It sits in Dbasic.Bitwise
// because the generated file names it Bitwise.Bitwise inside namespace Dbasic after "using Bitwise;",
// which C# resolves to that namespace and to no other.
namespace Dbasic.Bitwise {
	using System.Globalization;

	public class Bitwise {
		// The number in hexadecimal digits: 83 gives "53".
		public string DecToHex(int number) {
			return number.ToString("X", CultureInfo.InvariantCulture);
		}
	}
}
