// Stand-in for the generated code's runtime helpers (namespace Dbasic), written from their callers
// in src/b4p.cs: pictures, strings, program start, date parsing, the file streams and DDouble.
namespace Dbasic {
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Text;

	public class Other {
		private b4p app;
		public Other(b4p app) {
			this.app = app;
		}
		// An Image as it is; a string names a picture file in b4pdir, read into memory so that the
		// file stays free to be rewritten.
		public Bitmap GetBitmapFromString(object picture) {
			if (picture is Image) return (Bitmap)picture;
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(Path.Combine(app.b4pdir, (string)picture))))
				return ReadBitmap(stream);
		}
		// A picture embedded in the program under that manifest name.
		public Bitmap GetBitmapFromResource(string name) {
			using (Stream stream = typeof(Other).Assembly.GetManifestResourceStream(name))
				return ReadBitmap(stream);
		}
		internal static Bitmap ReadBitmap(Stream stream) {
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}
		public string SubString(string text, int start, int length) {
			return text.Substring(start, length);
		}
		public void Shell(string file, string args) {
			Process.Start(file, args);
		}
		// The ticks of text read exactly in that format; a time-only format gives today at that time.
		public long DateTimeParse(string text, string format) {
			return DateTime.ParseExact(text, format, b4p.cul).Ticks;
		}
	}

	public interface IStream {
		void Close();
	}

	public class CStreamRandom : FileStream, IStream {
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) {
		}
	}

	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) {
		}
	}

	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) {
		}
	}

	// The generated code writes x^n as x * new DDouble(n).
	public class DDouble {
		private double power;
		public DDouble(double power) {
			this.power = power;
		}
		public static double operator *(double x, DDouble n) {
			return Math.Pow(x, n.power);
		}
	}

	public class CCompareNumbers {
	}
}
