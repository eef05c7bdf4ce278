/*
 * Exercises the site table, the settings panel, the date check, the about form and the backlight
 * menu. Each test starts the program, sometimes with a prepared shio.ini, works controls on the UI
 * thread and reads back controls or program variables through Var.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

public class SettingsTests {
	[Fact]
	public void SelectASiteShowsTheSortedTableAndTakesThePickedRow() {
		// The first shio.ini line is the site number, so 3 opens the table on row 3.
		using (Program p = Program.Start("shio.ini", "3\n\n0\n0\n720\ntrue\n1\n0\n3\n")) {
			CEnhancedTable sites = p.Control<CEnhancedTable>("tblsite");
			p.Click("mnunewsite");
			Assert.True(p.Ui(() => p.Control<Form>("frmselectsite").Visible));
			Assert.Equal(3, p.Ui(() => sites.CurrentCell.RowNumber));
			Assert.Equal("Sydney, Fort Denison, New South Wales", p.Ui(() => p.Control<Button>("buttselected").Text));
			// Moving the current cell alone updates the button text, sitenum and site, with no
			// confirming press.
			p.Ui(() => sites.CurrentCell = new DataGridCell(0, 0));
			Assert.Equal("Brest, France", p.Ui(() => p.Control<Button>("buttselected").Text));
			Assert.Equal("0", p.Var("sitenum"));
			// site holds the name percent-encoded, the same form as the second shio.ini line.
			Assert.Equal("%42%72%65%73%74%2C%20%46%72%61%6E%63%65", p.Var("site"));
		}
	}

	[Fact]
	public void SettingPanelTakesUnitsDaysAndZone() {
		using (Program p = Program.Start("shio.ini", "0\n\n0\n0\n720\ntrue\n1\n0\n3\n")) {
			p.Click("mnusetting");
			Assert.True(p.Ui(() => p.Control<Panel>("pansetting").Visible));
			ComboBox units = p.Control<ComboBox>("cmbunits");
			p.Ui(() => units.SelectedIndex = 0);
			Assert.Equal("feet", p.Var("unit"));
			p.Ui(() => units.SelectedIndex = 1);
			Assert.Equal("meters", p.Var("unit"));
			NumericUpDown days = p.Control<NumericUpDown>("numglen");
			// The day count is limited to 1 through 21.
			Assert.Equal(new[] { 1m, 21m }, p.Ui(() => new[] { days.Minimum, days.Maximum }));
			p.Ui(() => p.Control<TextBox>("txtzt").Text = "-5");
			// The zone is taken only when buttpanel is pressed, which also hides the panel.
			p.Press("buttpanel");
			Assert.True(p.Quiet());
			Assert.Equal("-5", p.Var("zt"));
			Assert.False(p.Ui(() => p.Control<Panel>("pansetting").Visible));
		}
	}

	[Fact]
	public void StartDateOutsideThePredictionYearsIsWarnedAndKept() {
		using (Program p = Program.Start()) {
			DateTimePicker date = p.Control<DateTimePicker>("calendar");
			// A date inside the range passes without a message.
			p.Ui(() => date.Value = new DateTime(2000, 1, 6));
			Assert.True(p.Quiet());
			// Posted because the warning box would hold the UI thread; after OK the out-of-range
			// value stays in the picker.
			p.Post(() => date.Value = new DateTime(1969, 12, 31));
			Assert.Equal("Tide predictions are limited to a period between 1970 and 2025.", Program.Answer("OK"));
			Assert.Equal(new DateTime(1969, 12, 31), p.Ui(() => date.Value.Date));
		}
	}

	[Fact]
	public void AboutShowsTheDesktopTextAndLogo() {
		using (Program p = Program.Start()) {
			p.Click("mnuabout");
			Assert.True(p.Quiet());
			Assert.True(p.Ui(() => p.Control<Form>("frmabout").Visible));
			string about = p.Ui(() => p.Control<Label>("lababout").Text);
			Assert.StartsWith("Shio for the Desktop\r\n", about);
			// The about text carries the running runtime version from Environment.Version.
			Assert.Contains(".NET Ver " + Environment.Version + "\r\n", about);
			Assert.StartsWith("Do not use this program", p.Ui(() => p.Control<Label>("labterm").Text));
			// (30,40) falls on white background and (60,40) on the logo.
			Assert.Equal(Color.White.ToArgb(), p.Pixel("frmabout", 30, 40).ToArgb());
			Assert.NotEqual(Color.White.ToArgb(), p.Pixel("frmabout", 60, 40).ToArgb());
		}
	}

	[Fact]
	public void BacklightTogglesItsMenuCheck() {
		using (Program p = Program.Start()) {
			Dbasic.b4p.del0 backlight = (Dbasic.b4p.del0)p.App.htSubs["__main_mnubacklight_click"];
			MenuItem menu = p.Control<MenuItem>("mnubacklight");
			// Both menu items are disabled, so the sub is called straight from htSubs instead of
			// clicking.
			Assert.False(p.Ui(() => menu.Enabled || p.Control<MenuItem>("mnuminimize").Enabled));
			Assert.True(p.Ui(() => { backlight(); return menu.Checked; }));
			Assert.False(p.Ui(() => { backlight(); return menu.Checked; }));
		}
	}
}
