/*
 * Checks the close confirmation and what a confirmed exit leaves behind: shio.ini, lastdata.ini, a
 * registry path value and no open program forms. The third test fetches data with GetTests.Get,
 * exits with Yes, then starts again with Program.Run and compares the restored state with what it
 * captured before exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

public class ExitTests {
	[Fact]
	public void ClosingAnsweredNoKeepsTheProgram() {
		using (Program p = Program.Start()) {
			// Close is posted rather than run through Ui because the confirmation box holds the UI
			// thread until Answer dismisses it.
			p.Post(() => p.Main.Close());
			Assert.Equal("Sure to close Shio?", Program.Answer("No"));
			Assert.True(p.Quiet());
			Assert.True(p.Ui(() => p.Main.Visible));
			// Cancelling the close writes no shio.ini.
			Assert.False(File.Exists(Path.Combine(Program.Dir, "shio.ini")));
		}
	}

	[Fact]
	public void ExitAnsweredYesSavesSettingsAndPathThenEnds() {
		string ini = "3\n%41\n-33.855\n151.2258\n480\nfalse\n0\n9\n2\n", last = "Brest\n2026-12-14  05:36 UTC   1.45 m  High Tide\n";
		using (Program p = Program.Start("shio.ini", ini, "lastdata.ini", last)) {
			p.Click("mnuabout");
			p.Click("mnuexit");
			Assert.Equal("Sure to close Shio?", Program.Answer("Yes"));
			Assert.True(p.Ended());
			// The saved file is the nine given settings followed by 21 lines of 0.
			Assert.Equal(ini + string.Concat(Enumerable.Repeat("0\n", 21)), File.ReadAllText(Path.Combine(Program.Dir, "shio.ini")));
			Assert.Equal(last, File.ReadAllText(Path.Combine(Program.Dir, "lastdata.ini")));
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ZalroVia\Shio"))
				Assert.Equal(Program.Dir.TrimEnd('/') + "\\shio.exe", key.GetValue("Path"));
			Assert.Empty(Application.OpenForms.OfType<CEnhancedForm>());
		}
	}

	[Fact]
	public void NextStartRestoresWhatExitSavedAfterAGet() {
		string[] lines;
		string zone;
		using (Program p = Program.Start()) {
			GetTests.Get(p, 3, new DateTime(2025, 6, 1), 2, 0);
			lines = p.Ui(() => p.Control<ListBox>("lstsmall").Items.Cast<string>().ToArray());
			zone = p.Ui(() => p.Control<TextBox>("txtzt").Text);
			p.Click("mnuexit");
			Program.Answer("Yes");
			Assert.True(p.Ended());
		}
		Assert.Equal(lines, File.ReadAllLines(Path.Combine(Program.Dir, "lastdata.ini")));
		using (Program p = Program.Run()) {
			// Row 3 picked by Get gives sitenum 3, and units index 0 reads back as feet.
			Assert.Equal(new[] { "feet", "3", "480", "-33.855", "151.2258" }, new[] { p.Var("unit"), p.Var("sitenum"), p.Var("imgwidth"), p.Var("lat"), p.Var("lon") });
			Assert.StartsWith("%53%79%64", p.Var("site"));
			Assert.Equal(2m, p.Ui(() => p.Control<NumericUpDown>("numglen").Value));
			Assert.Equal(zone, p.Var("zt"));
			Assert.Equal(lines, p.Ui(() => p.Control<ListBox>("lstsmall").Items.Cast<string>().ToArray()));
		}
	}
}
