/*
 * Runs the tide download end to end and calls the parsing subs directly. Get, also used by
 * ExitTests, opens site selection, sets the date, day count and units, presses connect and waits
 * for quiet. The failure tests point WebRequest.DefaultWebProxy at a loopback port, either closed
 * or served by a scripted listener, and put the old proxy back in finally so later tests reach the
 * network again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

public class GetTests {
	// Picks a site (row of the sorted table), the date, the days and the units, and presses get.
	internal static void Get(Program p, int row, DateTime date, int days, int units) {
		p.Click("mnunewsite");
		// The row indexes the sorted site table: row 3 is the Sydney entry, row 0 Brest.
		p.Ui(() => p.Control<CEnhancedTable>("tblsite").CurrentCell = new DataGridCell(row, 0));
		p.Ui(() => p.Control<DateTimePicker>("calendar").Value = date);
		p.Ui(() => p.Control<NumericUpDown>("numglen").Value = days);
		p.Ui(() => p.Control<ComboBox>("cmbunits").SelectedIndex = units);
		p.Press("imgbuttconnect");
		Assert.True(p.Quiet());
	}

	[Fact]
	public void GetDrawsTheGraphAndListsTheTides() {
		using (Program p = Program.Start()) {
			Get(p, 3, new DateTime(2025, 6, 1), 3, 1);
			// The saved tide.png is compared with the main form, where it appears 7 pixels lower:
			// graph (100,150) shows at (100,157).
			using (Bitmap graph = new Bitmap(Path.Combine(Program.Dir, "tide.png"))) {
				Assert.Equal(new Size(720, 180), graph.Size);
				Assert.Equal(graph.GetPixel(100, 150).ToArgb(), p.Pixel("frmmain", 100, 157).ToArgb());
				Assert.Equal(graph.GetPixel(100, 10).ToArgb(), p.Pixel("frmmain", 100, 17).ToArgb());
			}
			string[] small = p.Ui(() => p.Control<ListBox>("lstsmall").Items.Cast<string>().ToArray());
			string[] large = p.Ui(() => p.Control<ListBox>("lstlarge").Items.Cast<string>().ToArray());
			// The small list starts with the site twice and its coordinates; the large list holds
			// exactly the tide lines after them.
			Assert.Equal(new[] { "Sydney, Fort Denison, New South Wales", "Sydney, Fort Denison, New South Wales", "33.8550° S, 151.2258° E" }, small.Take(3));
			Assert.Equal(small.Skip(3), large);
			// Three days give between 10 and 14 tides, roughly four a day.
			Assert.InRange(large.Length, 10, 14);
			Assert.All(large, line => Assert.Matches(@"^2025-06-0[1-3]  \d\d:\d\d UTC +-?\d+\.\d\d m  (High|Low) Tide$", line));
			Assert.Equal(-33.855, double.Parse(p.Var("lat"), Dbasic.b4p.cul));
			Assert.Equal(151.2258, double.Parse(p.Var("lon"), Dbasic.b4p.cul));
			Assert.True(p.Ui(() => p.Control<Button>("buttnext").Enabled && p.Control<Button>("buttprev").Enabled && p.Control<Button>("butttoday").Enabled));
			Assert.True(p.Ui(() => p.Control<MenuItem>("mnushowgoogle").Enabled));
			// The banner wraps each small-list line in four spaces and a bar; because it rotates,
			// it only has to equal some rotation of that text, found by searching the text
			// doubled.
			string ticker = string.Concat(small.Select(line => "    " + line + "    |")), banner = p.Var("banner");
			Assert.True(banner.Length == ticker.Length && (ticker + ticker).Contains(banner));
		}
	}

	[Fact]
	public void GetWithNothingListeningSaysTheConnectionFailed() {
		// Port 0 lets the system pick a free port; stopping at once leaves a port that refuses
		// connections, so the get fails quickly.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		try {
			using (Program p = Program.Start()) {
				p.Ui(() => p.Control<DateTimePicker>("calendar").Value = new DateTime(2025, 6, 1));
				p.Press("imgbuttconnect");
				Assert.Equal("Connection error or device is offline.", Program.Answer("OK"));
				Assert.True(p.Quiet());
				// After the failure hasdata stays false.
				Assert.Equal("false", p.Var("hasdata"));
			}
		} finally {
			WebRequest.DefaultWebProxy = proxy;
		}
	}

	[Fact]
	public void AGraphCutOffMidwayLeavesTheNextGetWorking() {
		// Answers the page, then sends part of the graph and drops the connection.
		TcpListener cut = new TcpListener(IPAddress.Loopback, 0);
		cut.Start();
		new System.Threading.Thread(() => {
			// Two requests are served: the page, whose img link asks for a png, then the png
			// itself.
			for (int request = 0; request < 2; request++) {
				using (TcpClient client = cut.AcceptTcpClient()) {
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream);
					// Only the request line is inspected; the other headers are read up to the
					// blank line and dropped.
					bool png = reader.ReadLine().Contains("type=png");
					while (reader.ReadLine() != "") { }
					// The png reply announces a chunk of 0x4000, 16384 bytes, but only 10000 zero
					// bytes follow before the connection closes, so the download ends mid-chunk.
					byte[] head = System.Text.Encoding.ASCII.GetBytes(png ? "HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n4000\r\n"
						: "HTTP/1.1 200 OK\r\nConnection: close\r\n\r\n<p><img src=\"tideshow.cgi?type=png\" alt=\"\">");
					stream.Write(head, 0, head.Length);
					if (png) stream.Write(new byte[10000], 0, 10000);
				}
			}
		}) { IsBackground = true }.Start();
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)cut.LocalEndpoint).Port);
		using (Program p = Program.Start()) {
			try {
				p.Press("imgbuttconnect");
				// The cut download raises an error in __main_downloadfile; answering Yes there
				// leads on to the connection message.
				Assert.StartsWith("An error occurred on sub __main_downloadfile.", Program.Answer("Yes"));
				Assert.Equal("Connection error or device is offline.", Program.Answer("OK"));
			} finally {
				WebRequest.DefaultWebProxy = proxy;
				// With the proxy restored and the listener stopped, the following Get goes out
				// normally and must succeed.
				cut.Stop();
			}
			Get(p, 3, new DateTime(2025, 6, 1), 1, 1);
			Assert.Equal("true", p.Var("hasdata"));
		}
	}

	[Fact]
	public void CoordinatesTakeTheSignOfSouthAndWest() {
		using (Program p = Program.Start()) {
			// The lines are added directly so getcoordinates reads the third as coordinates
			// without a download.
			p.Ui(() => p.Control<ListBox>("lstsmall").Items.AddRange(new object[] { "Santa Barbara", "Santa Barbara", "34.4033° N, 119.6917° W" }));
			p.Ui(() => ((b4p.del0)p.App.htSubs["__main_getcoordinates"])());
			// N keeps the latitude positive; W makes the longitude negative.
			Assert.Equal(new[] { "34.4033", "-119.6917" }, new[] { p.Var("lat"), p.Var("lon") });
		}
	}

	[Fact]
	public void SplitdataGivesTheTextBetweenMarkersOrNothing() {
		using (Program p = Program.Start()) {
			b4p.del3 split = (b4p.del3)p.App.htSubs["__main_splitdata"];
			Assert.Equal("tide.png", p.Ui(() => split("<p><img src=\"tide.png\" alt=\"x\">", "<img src=\"", "\" alt=\"")));
			// A page without the start marker gives an empty string.
			Assert.Equal("", p.Ui(() => split("<p>no picture</p>", "<img src=\"", "\" alt=\"")));
			// A start marker at the very start also gives an empty string, unlike the same markers
			// after a leading <p>.
			Assert.Equal("", p.Ui(() => split("<img src=\"tide.png\" alt=\"x\">", "<img src=\"", "\" alt=\"")));
			Assert.True(p.Quiet());
		}
	}
}
