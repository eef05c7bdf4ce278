// Stand-in for the BinaryFile library, written from its callers in src/b4p.cs. It sits in
// Dbasic.BinaryFile for the same reason as Dbasic.Bitwise (see Bitwise.cs).
// A stored picture, as in moonslarge.dat, is a 4-byte little-endian length, then that many bytes
// of a picture file (PNG).
namespace Dbasic.BinaryFile {
	using System.Drawing;
	using System.IO;
	using System.Text;

	public class BinaryFile {
		private Stream stream;
		// ascii picks the text encoding of the library's string members, which this program does not call.
		public BinaryFile(Stream stream, bool ascii) {
			this.stream = stream;
		}
		public Image RetrieveImage() {
			BinaryReader reader = new BinaryReader(stream, Encoding.ASCII, true);
			using (MemoryStream picture = new MemoryStream(reader.ReadBytes(reader.ReadInt32())))
				return Other.ReadBitmap(picture);
		}
		// The number of bytes read, 0 at the end.
		public int ReadBytes(byte[] buffer, int count) {
			return stream.Read(buffer, 0, count);
		}
		public void WriteBytes(byte[] buffer, int offset, int count) {
			stream.Write(buffer, offset, count);
		}
	}
}
