/*
 * Drives the details view and the moon-age calculation of the running program through its controls
 * and its registered subs. Age applies a zone in the settings panel, appends one tide line to the
 * large list, selects it and reads the age label. The expand test overwrites the phase picture
 * file with generated pictures and writes the shipped bytes back in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dbasic;
using Xunit;

public class DetailsTests {
	/// <summary>
	/// The zone goes through buttpanel before the line is selected because the age depends on it.
	/// Each call appends another line, so earlier ones stay in the list.
	/// </summary>
	static string Age(Program p, string zone, string line) {
		p.Click("mnusetting");
		p.Ui(() => p.Control<TextBox>("txtzt").Text = zone);
		p.Press("buttpanel");
		ListBox tides = p.Control<ListBox>("lstlarge");
		p.Ui(() => { tides.Items.Add(line); tides.SelectedIndex = tides.Items.Count - 1; });
		return p.Ui(() => p.Control<Label>("labage").Text);
	}

	[Fact]
	public void MoonAgeAtKnownPhases() {
		using (Program p = Program.Start()) {
			Assert.Equal("Moon age:\r\n0.00 days", Age(p, "0", "2000-01-06  18:14 UTC   1.00 m  High Tide"));
			// The first case gives 0.00 at its instant and this one gives 14.77 about fifteen days
			// later, so the age counts from the first.
			Assert.Equal("Moon age:\r\n14.77 days", Age(p, "0", "2000-01-21  04:40 UTC   1.00 m  High Tide"));
			Assert.Equal("Moon age:\r\n4.86 days", Age(p, "0", "2026-12-14  12:00 UTC   1.00 m  High Tide"));
			// The same line read at zone 9 yields 0.34 days less than at zone 0.
			Assert.Equal("Moon age:\r\n4.52 days", Age(p, "9", "2026-12-14  12:00 UTC   1.00 m  High Tide"));
			Assert.True(p.Quiet());
		}
	}

	[Fact]
	public void ExpandShowsTheFirstTideWithItsMoonPhasePicture() {
		string phases = Path.Combine(Program.Dir, "moonslarge.dat");
		byte[] shipped = File.ReadAllBytes(phases);
		try {
			// 30 pictures, each of its own colour, in the format BinaryFile reads.
			using (BinaryWriter file = new BinaryWriter(File.Create(phases)))
				for (int i = 0; i < 30; i++)
					using (Bitmap phase = new Bitmap(170, 100))
					using (MemoryStream png = new MemoryStream()) {
						// Picture i is cleared to red i*8, so one sampled pixel names the picture
						// shown: 4*8 for the 4.86-day tide, 14*8 for the 14.77-day one.
						Graphics.FromImage(phase).Clear(Color.FromArgb(i * 8, 0, 0));
						phase.Save(png, ImageFormat.Png);
						file.Write((int)png.Length);
						file.Write(png.ToArray());
					}
			// lastdata.ini begins with the site line, then two tides; buttud opens on the first
			// one.
			using (Program p = Program.Start("shio.ini", "0\n\n0\n0\n720\ntrue\n1\n0\n3\n", "lastdata.ini", "Brest\n2026-12-14  12:00 UTC   1.00 m  High Tide\n2000-01-21  04:40 UTC   1.00 m  Low Tide\n")) {
				p.Press("buttud");
				Assert.True(p.Quiet());
				Assert.True(p.Ui(() => p.Control<Form>("frmdetails").Visible));
				Assert.Equal("Moon age:\r\n4.86 days", p.Ui(() => p.Control<Label>("labage").Text));
				Assert.Equal(Color.FromArgb(4 * 8, 0, 0), p.Pixel("frmdetails", 150, 50));
				// Selecting the second tide, 14.77 days, redraws with picture 14.
				p.Ui(() => p.Control<ListBox>("lstlarge").SelectedIndex = 1);
				Assert.Equal(Color.FromArgb(14 * 8, 0, 0), p.Pixel("frmdetails", 150, 50));
			}
		} finally {
			// Restored even when an assertion fails, so later tests see the shipped pictures.
			File.WriteAllBytes(phases, shipped);
		}
	}

	[Fact]
	public void ExpandWithoutTidesAsksForADownload() {
		using (Program p = Program.Start()) {
			p.Press("buttud");
			Assert.Equal("Please download tide prediction data first.", Program.Answer("OK"));
			// With no tide lines loaded, buttud shows only the message and the details form stays
			// hidden.
			Assert.False(p.Ui(() => p.Control<Form>("frmdetails").Visible));
		}
	}

	[Fact]
	public void PaiReducesAnAngleIntoOneTurn() {
		using (Program p = Program.Start()) {
			// pai comes from the program's sub table and is called on the UI thread with a string
			// argument.
			b4p.del1 pai = (b4p.del1)p.App.htSubs["__main_pai"];
			// 7 minus one turn of 6.283 leaves 0.717, and -1 plus one turn gives 5.283, so both
			// land between 0 and 2π.
			Assert.Equal(0.717, double.Parse(p.Ui(() => pai("7")), b4p.cul), 3);
			Assert.Equal(5.283, double.Parse(p.Ui(() => pai("-1")), b4p.cul), 3);
		}
	}
}
