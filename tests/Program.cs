// Starts the program as Main does, on a thread of its own, in the test's folder (b4pdir), and drives
// it the way a user does: through its forms, controls and menus, and by answering its message boxes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class Program : IDisposable {
	public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
	public b4p App;
	public CEnhancedForm Main;
	private Thread thread;

	// Removes what an earlier run wrote, writes the given files ("name", text or bytes, ...), and starts.
	public static Program Start(params object[] files) {
		foreach (string written in new[] { "shio.ini", "lastdata.ini", "tide.png" })
			File.Delete(Path.Combine(Dir, written));
		for (int i = 0; i < files.Length; i += 2)
			if (files[i + 1] is byte[]) File.WriteAllBytes(Path.Combine(Dir, (string)files[i]), (byte[])files[i + 1]);
			else File.WriteAllText(Path.Combine(Dir, (string)files[i]), (string)files[i + 1]);
		return Run();
	}

	// Starts with the files as they are.
	public static Program Run() {
		Program program = new Program();
		program.thread = new Thread(() => new b4p(new string[0]));
		program.thread.SetApartmentState(ApartmentState.STA);
		program.thread.IsBackground = true;
		program.thread.Start();
		program.Main = Wait(() => Application.OpenForms.OfType<CEnhancedForm>().FirstOrDefault(f => f.name == "__main_frmmain" && f.IsHandleCreated));
		program.App = (b4p)typeof(CEnhancedForm).GetField("app", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program.Main);
		return program;
	}

	public static T Wait<T>(Func<T> found) where T : class {
		for (int i = 0; i < 400; i++) {
			T result = found();
			if (result != null) return result;
			Thread.Sleep(50);
		}
		throw new TimeoutException();
	}

	public T Control<T>(string name) {
		return (T)App.htControls["__main_" + name];
	}

	// A pixel of a form's picture layer.
	public System.Drawing.Color Pixel(string form, int x, int y) {
		System.Drawing.Bitmap picture = (System.Drawing.Bitmap)typeof(CEnhancedForm).GetField("picture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control<CEnhancedForm>(form));
		return Ui(() => picture.GetPixel(x, y));
	}

	public string Var(string name) {
		return (string)typeof(b4p).GetField("var__main_" + name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App);
	}

	// Runs on the program's thread and waits for it.
	public void Ui(Action action) {
		Main.Invoke(action);
	}

	public T Ui<T>(Func<T> function) {
		return (T)Main.Invoke(function);
	}

	// Starts on the program's thread without waiting, for what opens a message box.
	public void Post(Action action) {
		Main.BeginInvoke(action);
	}

	public void Click(string name) {
		Post(() => Control<MenuItem>(name).PerformClick());
	}

	public void Press(string name) {
		Post(() => Control<Button>(name).PerformClick());
	}

	static Form Box() {
		return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
	}

	// Waits for a message box, presses its button and returns its text.
	public static string Answer(string button) {
		Form box = Wait(Box);
		string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		box.Invoke((Action)(() => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick()));
		Wait(() => Box() == null ? "" : null);
		return text;
	}

	// Lets what was posted run, then says whether a message box is open.
	public bool Quiet() {
		Ui(() => { });
		Thread.Sleep(300);
		return Box() == null;
	}

	public bool Ended() {
		return thread.Join(10000);
	}

	public void Dispose() {
		if (thread.IsAlive) {
			try {
				Ui(() => { App.quitFlag = true; Main.Close(); });
			} catch (InvalidOperationException) {
			}
			thread.Join(10000);
		}
	}
}
