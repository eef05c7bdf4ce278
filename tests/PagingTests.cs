/*
 * Checks paging through the tide graph and the scrolling ticker. Page presses a button, waits for
 * quiet and returns imgleft together with the colour at one screen point. The paging test builds a
 * 720-pixel graph of three 240-pixel day bands, so every offset shows a known colour. The ticker
 * test disables the banner timer and raises its tick by reflection, so exactly two steps run.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class PagingTests {
	static readonly Color[] Days = { Color.Red, Color.Lime, Color.Blue };

	// The offset after pressing, and the colour of the day drawn on screen.
	static Tuple<string, int> Page(Program p, string button) {
		p.Press(button);
		Assert.True(p.Quiet());
		return Tuple.Create(p.Var("imgleft"), p.Pixel("frmmain", 120, 100).ToArgb());
	}

	[Fact]
	public void PagingMovesOneDayAScreenAndWrapsAtBothEnds() {
		byte[] graph;
		using (Bitmap tide = new Bitmap(720, 180))
		using (Graphics g = Graphics.FromImage(tide))
		using (MemoryStream png = new MemoryStream()) {
			for (int day = 0; day < 3; day++)
				g.FillRectangle(new SolidBrush(Days[day]), day * 240, 0, 240, 180);
			tide.Save(png, ImageFormat.Png);
			graph = png.ToArray();
		}
		// With a 720-pixel graph over 3 days, each press moves imgleft by 240.
		using (Program p = Program.Start("tide.png", graph, "shio.ini", "0\n\n0\n0\n720\ntrue\n1\n0\n3\n")) {
			Assert.True(p.Ui(() => p.Control<Button>("buttnext").Enabled && p.Control<Button>("buttprev").Enabled && p.Control<Button>("butttoday").Enabled));
			Assert.Equal(Days[0].ToArgb(), p.Pixel("frmmain", 120, 100).ToArgb());
			Assert.Equal(Tuple.Create("-240", Days[1].ToArgb()), Page(p, "buttnext"));
			Assert.Equal(Tuple.Create("-480", Days[2].ToArgb()), Page(p, "buttnext"));
			// From -480 another next wraps to 0 instead of -720, and prev from 0 wraps back to
			// -480.
			Assert.Equal(Tuple.Create("0", Days[0].ToArgb()), Page(p, "buttnext"));
			Assert.Equal(Tuple.Create("-480", Days[2].ToArgb()), Page(p, "buttprev"));
			Assert.Equal(Tuple.Create("-240", Days[1].ToArgb()), Page(p, "buttprev"));
			// butttoday returns to 0 from wherever the graph stands.
			Assert.Equal(Tuple.Create("0", Days[0].ToArgb()), Page(p, "butttoday"));
		}
	}

	[Fact]
	public void TickerTurnsWithTheTimerAndTogglesFromTheMenu() {
		using (Program p = Program.Start()) {
			System.Windows.Forms.Timer timer = p.Control<System.Windows.Forms.Timer>("timerbanner");
			TextBox ticker = p.Control<TextBox>("labban");
			MenuItem menu = p.Control<MenuItem>("mnuticker");
			MethodInfo tick = typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
			string turned = p.Ui(() => {
				// Disabling the timer first keeps real ticks from mixing with the two invoked
				// ones.
				timer.Enabled = false;
				string banner = p.Var("banner");
				tick.Invoke(timer, new object[] { EventArgs.Empty });
				tick.Invoke(timer, new object[] { EventArgs.Empty });
				// Each tick moves the first character to the end, so two ticks rotate the banner
				// left by two.
				return banner.Substring(2) + banner.Substring(0, 2);
			});
			Assert.Equal(turned, p.Ui(() => ticker.Text));
			p.Ui(() => timer.Enabled = true);
			// Unticking the menu hides the ticker and stops the timer; ticking it again restores
			// both.
			p.Click("mnuticker");
			Assert.Equal(new[] { false, false, false }, p.Ui(() => new[] { ticker.Visible, menu.Checked, timer.Enabled }));
			p.Click("mnuticker");
			Assert.Equal(new[] { true, true, true }, p.Ui(() => new[] { ticker.Visible, menu.Checked, timer.Enabled }));
		}
	}
}
