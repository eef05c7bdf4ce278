/*
 * Checks what the program shows right after launch: with no saved files, with a valid shio.ini and
 * lastdata.ini, and with a shio.ini line that fails to parse.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

public class StartTests {
	[Fact]
	public void FirstRunShowsTheMainFormWithSitesSortedAndSettingsOpen() {
		using (Program p = Program.Start()) {
			Assert.True(p.Ui(() => p.Main.Visible));
			Assert.Equal(new[] { "Program", "Data" }, p.Ui(() => new[] { p.Main.Menu.MenuItems[0].Text, p.Main.Menu.MenuItems[1].Text }));
			CEnhancedTable sites = p.Control<CEnhancedTable>("tblsite");
			// On first run the table is already sorted by site, Brest at row 0 and Yokohama at row
			// 4.
			Assert.Equal("Brest, France", p.Ui(() => sites.GetCell("Site", 0, true)));
			Assert.Equal("Yokohama, Japan", p.Ui(() => sites.GetCell("Site", 4, true)));
			Assert.True(p.Ui(() => p.Control<Panel>("pansetting").Visible));
			// The zone box takes the machine's current UTC offset with a sign and two decimals,
			// such as +09.00.
			Assert.Equal(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours.ToString("+00.00;-00.00", Dbasic.b4p.cul), p.Ui(() => p.Control<TextBox>("txtzt").Text));
			Assert.Equal(3m, p.Ui(() => p.Control<NumericUpDown>("numglen").Value));
			Assert.False(p.Ui(() => p.Control<Button>("buttnext").Enabled || p.Control<Button>("buttprev").Enabled || p.Control<Button>("butttoday").Enabled));
			// Without data the graph area is white and the paging buttons stay disabled.
			Assert.Equal(System.Drawing.Color.White.ToArgb(), p.Pixel("frmmain", 120, 100).ToArgb());
			Assert.True(p.Quiet());
		}
	}

	[Fact]
	public void SavedSettingsAndLinesComeBack() {
		string ini = "1\n%41\n-33.855\n151.2258\n480\nfalse\n0\n9\n2\n";
		using (Program p = Program.Start("shio.ini", ini, "lastdata.ini", "Brest\n2026-12-14  05:36 UTC   1.45 m  High Tide\n")) {
			Assert.False(p.Ui(() => p.Control<Panel>("pansetting").Visible));
			Assert.Equal("feet", p.Var("unit"));
			Assert.Equal(2m, p.Ui(() => p.Control<NumericUpDown>("numglen").Value));
			Assert.Equal("9", p.Var("zt"));
			Assert.Equal("480", p.Var("imgwidth"));
			// The first lastdata.ini line is the site, so both lines go to the small list and only
			// the tide line to the large one.
			Assert.Equal(2, p.Ui(() => p.Control<ListBox>("lstsmall").Items.Count));
			Assert.Equal(1, p.Ui(() => p.Control<ListBox>("lstlarge").Items.Count));
			// Each saved line appears in the banner padded by four spaces and a bar.
			Assert.EndsWith("    Brest    |    2026-12-14  05:36 UTC   1.45 m  High Tide    |", p.Var("banner"));
			Assert.False(p.Ui(() => p.Control<TextBox>("labban").Visible));
			Assert.True(p.Ui(() => p.Control<MenuItem>("mnushowgoogle").Enabled));
		}
	}

	[Fact]
	public void AShioIniLineThatIsNotANumberAsksToDeleteIt() {
		// A word in the seventh line, where the units index is read, raises the initialization
		// error; the program then asks to close and ends on Yes.
		using (Program p = Program.Start("shio.ini", "0\n\n0\n0\n720\ntrue\nEnglish\n")) {
			Assert.Equal("Initialization error. Please delete 'shio.ini' and try again.", Program.Answer("OK"));
			Assert.Equal("Sure to close Shio?", Program.Answer("Yes"));
			Assert.True(p.Ended());
		}
	}
}
