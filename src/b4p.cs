/*
 * Runs a tide-prediction program for Windows handhelds and desktops. It builds forms and controls,
 * restores saved settings, downloads a tide graph image and a text table for a chosen site over
 * HTTP, and shows the table as two lists, a scrolling banner and a moon-phase view. The
 * constructor calls initialize to create the controls and register handlers by name in htSubs,
 * then _globals for defaults, then __main_app_start, which loads the site table, images and
 * settings before the message loop starts. Nearly every value is kept as a string in a var__main_*
 * field and parsed with the en-US culture cul each time it is used. Open files live in htStreams
 * under keys such as "_main_c1", which must be closed and removed before the same key is added
 * again, and most handlers send exceptions to ShowError.
 */
namespace Dbasic {
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using Dbasic.EnhancedControls;
	using Bitwise;
	using BinaryFile;
	using NotifyIconNS;
	using Registry;
	using HTTP;

	/// <summary>
	/// Holds all program state. Each control is kept both in its own field and in htControls under
	/// the same name string, so it can be reached either way.
	/// </summary>
	public class b4p {
		public CEnhancedForm mainForm;
		/// <summary>
		/// The constructor runs the message loop on this form only when it is non-null after
		/// __main_app_start returns; otherwise Main ends at once.
		/// </summary>
		public CEnhancedForm shownForm; // who is showing now
		/// <summary>
		/// Its htShemotAzamim table maps runtime objects to their names; start-up and download code
		/// add entries there only after a Contains check, and CloseProgram clears it.
		/// </summary>
		public CEnhancedObject CEnhancedObject; // for calling runtime defined events
		public Color transColor=Color.Violet;
		public SolidBrush foreBrush=new SolidBrush(Color.Violet);
		/// <summary>
		/// Maps each handler name, such as "__main_buttnext_click", to a delegate of type del0 to
		/// del3, chosen by the handler's number of string parameters; filled once in initialize.
		/// </summary>
		public Hashtable htSubs=new Hashtable();
		/// <summary>
		/// Maps names to controls and runtime objects. Hashtable.Add throws on a duplicate key, so
		/// objects created more than once (request, response, reader, writer) are removed before
		/// being added again.
		/// </summary>
		public Hashtable htControls=new Hashtable();
		public ASCIIEncoding ae=new ASCIIEncoding();
		public string sender="";
		/// <summary>
		/// Open file wrappers keyed by handle name; each user closes its entry and removes it when
		/// done, and CloseProgram closes whatever is left.
		/// </summary>
		public Hashtable htStreams=new Hashtable();
		public CaseInsensitiveComparer caseNotCompare;
		public Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		/// <summary>
		/// Set by CloseProgram and by answering No in ShowError; once it is true, ShowError returns
		/// true without showing a dialog.
		/// </summary>
		public bool quitFlag=false;
		private Dbasic.Other Other;
		private Random rnd=new Random();
		/// <summary>
		/// Carries a handler's local string variables into its retry call after an exception; the
		/// element order written in the catch block must match the order the retry reads them back.
		/// </summary>
		private string[] localVars;
		/// <summary>
		/// Shared format strings that __main_gettimezone and __main_lstlarge_selectionchanged
		/// overwrite before use, so each reader sets the value it needs first.
		/// </summary>
		public string dateFormat,timeFormat;
		public string b4pdir;
		/// <summary>
		/// Holds "true" on the handheld and "false" on the desktop; App_Start, the map menu and the
		/// about box branch on it.
		/// </summary>
		private string cPPC;
		public Thread tdRunning;	// main basic4ppc thread
		public Exception lastError;	// last Basic Error thrown
		/// <summary>
		/// The false argument turns off user overrides, so '.' stays the decimal separator for
		/// every Parse and ToString that passes cul, whatever the device's regional settings.
		/// </summary>
		public static CultureInfo cul=new CultureInfo("en-US",false);
		private string[] var__main_args;
		private string var__main_site="";
		private string var__main_png="";
		private string var__main_zt="";
		private string var__main_regkey="";
		private string var__main_banner="";
		private string var__main_pi="";
		private string var__main_ns="";
		/// <summary>
		/// Latitude in signed decimal degrees, negative for south, set by __main_getcoordinates and
		/// saved as the third line of shio.ini.
		/// </summary>
		private string var__main_lat="";
		private string var__main_ticker="";
		/// <summary>
		/// Width of the downloaded graph in pixels, set to days × 240 before each download, so each
		/// screen page of 240 pixels covers one day.
		/// </summary>
		private string var__main_imgwidth="";
		/// <summary>
		/// Moon age in days computed by __main_moonlongitude; its floor indexes __main_ilphase.
		/// </summary>
		private string var__main_mage="";
		private string var__main_l_sun="";
		private string var__main_l_moon="";
		private string var__main_backlight="";
		/// <summary>
		/// Shared scratch value: the last line read from lastdata.ini, and later the ticks of a
		/// parsed date in __main_lstlarge_selectionchanged.
		/// </summary>
		private string var__main_d="";
		private string var__main_loadedfile="";
		private string var__main_ht="";
		/// <summary>
		/// Horizontal offset at which tide.png is drawn; it steps by 240 between 0 and a negative
		/// multiple of 240 as the user pages through the days.
		/// </summary>
		private string var__main_imgleft="";
		private string var__main_glen="";
		private string var__main_tb="";
		private string var__main_ew="";
		/// <summary>
		/// "true" only after a download fully succeeds; __main_saveinifile writes lastdata.ini only
		/// in that case.
		/// </summary>
		private string var__main_hasdata="";
		private string var__main_pi2="";
		private string var__main_unit="";
		private string var__main_rad="";
		private string var__main_lon="";
		/// <summary>
		/// Day count derived from a selected table line; the sun and moon routines read it, and
		/// both must run after it is set.
		/// </summary>
		private string var__main_jd="";
		private string var__main_sitenum="";
		/// <summary>
		/// Ticks of the calendar's date, stored as a string so both URL builders can rebuild year,
		/// month and day from it.
		/// </summary>
		private string var__main_cdate="";
		private string var__main_imgheight="";
		private string var__main_browser="";
		private CEnhancedForm __main_frmselectsite;
		private CEnhancedImageButton __main_buttselected;
		private CEnhancedTable __main_tblsite;
		private CEnhancedImageButton __main_imagebutton29;
		private CEnhancedForm __main_frmabout;
		private CEnhancedLabel __main_labterm;
		private CEnhancedLabel __main_lababout;
		private CEnhancedForm __main_frmdetails;
		private CEnhancedLabel __main_labage;
		private CEnhancedListBox __main_lstlarge;
		private CEnhancedForm __main_frmmain;
		private CEnhancedPanel __main_pansetting;
		private CEnhancedTextBox __main_txtzt;
		private CEnhancedLabel __main_label27;
		private CEnhancedLabel __main_label26;
		private CEnhancedLabel __main_label25;
		private CEnhancedLabel __main_label24;
		private CEnhancedCombo __main_cmbunits;
		private CEnhancedImageButton __main_buttpanel;
		private CEnhancedImageButton __main_imagebutton35;
		private CEnhancedLabel __main_label22;
		private CEnhancedNumUpDown __main_numglen;
		private CEnhancedImageButton __main_buttnext;
		private CEnhancedImageButton __main_buttprev;
		/// <summary>
		/// Thirty phase images loaded from moonslarge.dat at start-up, in file order; the moon age
		/// floor selects one.
		/// </summary>
		private ArrayList __main_ilphase;
		private CEnhancedImageButton __main_buttud;
		private CEnhancedDateTime __main_calendar;
		private CEnhancedImageButton __main_imgbuttconnect;
		private CEnhancedImageButton __main_butttoday;
		private CEnhancedTextBox __main_labban;
		/// <summary>
		/// Ticks every 100 ms while the ticker is on and rotates the banner text by one character
		/// per tick.
		/// </summary>
		private CEnhancedTimer __main_timerbanner;
		private CEnhancedTimer __main_timerreg;
		private CEnhancedListBox __main_lstsmall;
		private CEnhancedMenu __main_mnufile;
		private CEnhancedMenu __main_mnuabout;
		private CEnhancedMenu __main_mnuregister;
		private CEnhancedMenu __main_mnusep1;
		private CEnhancedMenu __main_mnusetting;
		private CEnhancedMenu __main_mnuticker;
		private CEnhancedMenu __main_mnusep2;
		private CEnhancedMenu __main_mnubacklight;
		private CEnhancedMenu __main_mnuminimize;
		private CEnhancedMenu __main_mnusep3;
		private CEnhancedMenu __main_mnuexit;
		private CEnhancedMenu __main_mnudata;
		private CEnhancedMenu __main_mnunewsite;
		private CEnhancedMenu __main_mnusep4;
		private CEnhancedMenu __main_mnushowgoogle;
		private Bitwise.Bitwise __main_bit;
		private HTTP.WebResponse __main_response;
		private BinaryFile.BinaryFile __main_writer;
		private BinaryFile.BinaryFile __main_bin;
		private NotifyIconNS.NotifyIcon __main_ni;
		private Hardware __main_hard;
		private BinaryFile.BinaryFile __main_reader;
		private HTTP.WebRequest __main_request;
		private Registry.Registry __main_reg;
		/// <summary>
		/// Holds a string array: first the table lines of a download, and then, after
		/// __main_getcoordinates runs, the comma-separated fields of one line.
		/// </summary>
		private object var__main_data;
		/// <summary>
		/// Byte buffer of 4096 elements reused by each chunk of __main_downloadfile.
		/// </summary>
		private object var__main_buffer;
		/// Basic4PPC main function
		static void Main(string[] args) {
			// The constructor does all the work, including the message loop, so Main returns only
			// after the program ends.
			new b4p(args);
		}
		/// adds dynamic events to runtime controls
		private void AddRuntimeEvent(string name,string eventName,string subName) {
			// Controls that implement IEnhancedControl attach the event themselves; any other
			// object goes through CEnhancedObject together with its name.
			if (htControls[name] is IEnhancedControl)
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
			else
				CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}
		/// compares string as numbers or text
		public bool CompareEqual(string lSide,string rSide) {
			// An empty value counts as zero, so "" and "0" are equal in either order; every other
			// pair is compared as exact strings, so ("0.0", "0") is false.
			if (lSide=="" && rSide=="0" || lSide=="0" && rSide=="")
				return true;
			return lSide==rSide;
		}
		/// compares left side of string as numbers or text
		public bool LCompareEqual(string lSide,string rSide) {
			// Only the left side may be empty: ("", "0") is true but ("0", "") is false. With ""
			// on the right, the result is true only when the left side is also "".
			if (lSide=="" && rSide=="0")
				return true;
			return lSide==rSide;
		}
		/// compares right side of string as numbers or text
		public bool RCompareEqual(string lSide,string rSide) {
			// Mirror of LCompareEqual: ("0", "") is true, ("", "0") is false.
			if (lSide=="0" && rSide=="")
				return true;
			return lSide==rSide;
		}
		/// shows run-time error dialog
		public bool ShowError(Exception ex,string subName) {
			// dont care if error occured while quitting
			Cursor.Current=Cursors.Default;
			// A true return means the program is ending; a false return means the user chose to
			// continue.
			if (quitFlag) return true;

			// Records only the timers this call disabled, so only those are switched back on
			// afterwards; timers that were already stopped stay stopped.
			ArrayList halt=new ArrayList();
			object control;
			// stop all timers
			foreach (DictionaryEntry de in htControls) {
				control=de.Value;
				// Only entries that are System.Windows.Forms.Timer instances and are currently
				// running are paused, so a timer cannot raise further errors while the dialog is
				// open.
				if (control is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)control).Enabled) {
					((System.Windows.Forms.Timer)control).Enabled=false;
					halt.Add(control);
				}
			}
			// Yes is the default button. No ends the program: quitFlag is set so later errors are
			// ignored, and the main form is closed if one is recorded.
			if (MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1)==DialogResult.No) {
				// program ends
				quitFlag=true;
				if (mainForm != null) mainForm.Close();
				return true;
			}
			// set timers back on
			foreach (System.Windows.Forms.Timer tm in halt) tm.Enabled=true;
			// Timers restored; the caller carries on after the failed statement's handler.
			return false;
		}
		/// close program event
		public void CloseProgram() {
			// quitFlag is set first so any exception raised during teardown is swallowed by
			// ShowError instead of opening a dialog.
			quitFlag=true;
			shownForm=null;

			// remove static instances
			if (CEnhancedObject.htShemotAzamim != null)
				CEnhancedObject.htShemotAzamim.Clear();

			// close all open files
			foreach (DictionaryEntry obj in htStreams)
				((IStream)obj.Value).Close();
			// Cleared after every stream is closed, so nothing refers to a closed file.
			htStreams.Clear();
			object control;
			// close all forms and stop all timers
			foreach (DictionaryEntry de in htControls) {
				control=de.Value;
				// Every form except the main form is closed, and timers are stopped; then each
				// disposable entry, the main form included, is disposed, with errors ignored so
				// one failure does not stop the rest.
				if (control is CEnhancedForm && control != mainForm)
					((CEnhancedForm)control).Close();
				else if (control is System.Windows.Forms.Timer)
					((System.Windows.Forms.Timer)control).Enabled=false;
				// dispose all
				try {
					if (control != null && (control is IDisposable))
						((IDisposable)control).Dispose();
				} catch {}
			}
			// After the clear, no name lookups resolve, so nothing that uses htControls should run
			// after CloseProgram.
			htControls.Clear();
			// collect garbage
			GC.Collect();
			Cursor.Current=Cursors.Default;
		}
		/// <summary>
		/// Order matters: CEnhancedObject and Other must exist before initialize, because building
		/// the controls calls Other.GetBitmapFromResource and passes this to each control.
		/// </summary>
		public b4p(string[] args) {
			try {
				CEnhancedObject=new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other = new Dbasic.Other (this);
				dateFormat="MM/dd/yyyy";
				timeFormat="HH:mm";
				// Records the thread that builds the UI and runs the message loop.
				tdRunning=Thread.CurrentThread;
				// CodeBase is a URI string, so on the desktop the result still starts with "file:"
				// and is cleaned up below.
				b4pdir=Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC="true";
				// A desktop CodeBase starts with "file:" and a separator ("file:\C:\..." on Windows,
				// "file:/..." elsewhere). "file:" and a separator before a drive letter are stripped,
				// and cPPC becomes "false" only when the platform is not Windows CE.
				if (b4pdir.StartsWith("file:"+Path.DirectorySeparatorChar)) {
					// Example: "file:\C:\Apps" becomes "\C:\Apps" after Remove and "C:\Apps" after
					// TrimStart; only backslashes are trimmed, so "file:/opt/x" becomes "/opt/x".
					b4pdir=(b4pdir).Remove(0,5).TrimStart('\\');
					if (Environment.OSVersion.Platform!=PlatformID.WinCE) cPPC="false";
				}
			// initialize must come first because App_Start uses the controls, and _globals must
			// come before App_Start because __main_loadinifile overwrites several of its defaults.
			var__main_args=args;
			initialize();
			_globals();
			__main_app_start();
			// Application.Run returns when that form closes, which ends the constructor and Main.
			if (shownForm != null)
				Application.Run(shownForm);
			} catch(Exception e) {
				// Catches failures in initialize and _globals; App_Start reports its own errors
				// through ShowError, so those do not reach this dialog.
				MessageBox.Show("Error loading program.\n"+e.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Sets start-up defaults; __main_loadinifile may replace site, sitenum, lat, lon, imgwidth
		/// and ticker from shio.ini. Returns "" like every sub here.
		/// </summary>
		private string _globals() {
			var__main_loadedfile="false";
			var__main_backlight="false";
			var__main_hasdata="false";
			// rad is degrees per radian, and the astronomy code divides degree values by it to get
			// radians; pi2 is the full-turn period that __main_pai reduces to.
			var__main_rad="57.2957795130824";
			var__main_pi="3.14159265358979";
			var__main_pi2="6.28318530717958";
			var__main_imgleft="0";
			// Height requested for the graph image, matching the 180-pixel area under the banner
			// where images are drawn at y = 7.
			var__main_imgheight="180";
			var__main_ticker="true";
			var__main_unit="meters";
			var__main_site="";
			var__main_sitenum="0";
			var__main_lon="0";
			var__main_lat="0";
			// Both start as empty arrays so code that casts them before a download finds an array
			// rather than null.
			var__main_data=new string[]{};
			var__main_buffer=new string[]{};
			var__main_regkey="Software\\ZalroVia\\Shio";
			var__main_banner="";
			return "";
		}

		// Sub cmbunits_SelectionChanged(index as String, value as String)

		private string __main_cmbunits_selectionchanged(string var__main_index,string var__main_value) {
			try {
				// An empty index is treated as "0". The order of combo items added in initialize
				// sets the mapping: 0 "English" becomes feet and 1 "Metric" becomes meters; any
				// other index leaves var__main_unit unchanged.
				string selected=var__main_index;
				if (selected=="") selected="0";
				switch (selected) {

					case "0":
					{
						var__main_unit="feet";
						break;
					}

					case "1":
					{
						var__main_unit="meters";
						break;
					}
				}
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_cmbunits_selectionchanged");
				return "";
			}
		}

		// Function pai ( x as string ) as string

		private string __main_pai(string var__main_x) {
			try {
				// Reduces x into the range [0, pi2) by computing x − floor(x / pi2) × pi2.
				// Example: 7 gives floor(1.114) = 1, so 7 − 6.2832 = 0.7168; −1 gives
				// floor(−0.159) = −1, so −1 + 6.2832 = 5.2832. An empty x counts as 0.
				return ((var__main_x == "" ? 0d : double.Parse(var__main_x,cul))-Math.Floor((double)((var__main_x == "" ? 0d : double.Parse(var__main_x,cul))/(var__main_pi2 == "" ? 0d : double.Parse(var__main_pi2,cul)))) * (var__main_pi2 == "" ? 0d : double.Parse(var__main_pi2,cul))).ToString(cul);
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_pai");
				return "";
			}
		}

		// Function gettimezone ( ) as string

		private string __main_gettimezone() {
			try {
				// "zzz" formats the local UTC offset, such as "+05:30". It is turned into a decimal
				// number of hours, such as "+05.50".
				timeFormat="zzz".Replace("M","m").Replace("S","s").Replace("T","t");
				// TrimStart('+') is needed before TimeSpan.Parse; a negative offset keeps its
				// sign, so "-08:00" parses to −8 hours and formats as "-08.00".
				var__main_zt = TimeSpan.Parse(new DateTime((long)(double)DateTime.Now.Ticks).ToString(this.timeFormat,cul).TrimStart('+'),cul).TotalHours.ToString("+00.00;-00.00",cul);
				// Leaves the shared timeFormat set to "HH:mm:ss" for later readers.
				timeFormat="HH:mm:ss".Replace("M","m").Replace("S","s").Replace("T","t");
				return var__main_zt;
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_gettimezone");
				return "";
			}
		}

		// Sub mnuticker_Click

		private string __main_mnuticker_click() {
			try {
				// Flips the flag string: anything other than "true", in any letter case, becomes
				// "true", and the result is always lowercase "true" or "false", so the bool.Parse
				// calls below cannot fail.
				var__main_ticker = (!(var__main_ticker.ToLower(cul)=="true")).ToString(cul).ToLower(cul);
				__main_labban.Visible = bool.Parse(var__main_ticker);
				__main_mnuticker.Checked = bool.Parse(var__main_ticker);
				__main_timerbanner.Enabled = bool.Parse(var__main_ticker);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnuticker_click");
				return "";
			}
		}

		// Sub App_Start

		private string __main_app_start() {
			try {;
				// Dim reg as Registry
				htControls.Remove("__main_reg");
				__main_reg=new Registry.Registry();
				htControls.Add("__main_reg",__main_reg);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_reg))
					CEnhancedObject.htShemotAzamim.Add(__main_reg,"__main_reg");
				htControls.Remove("__main_bit");
				__main_bit=new Bitwise.Bitwise();
				htControls.Add("__main_bit",__main_bit);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_bit))
					CEnhancedObject.htShemotAzamim.Add(__main_bit,"__main_bit");
				// Selects a fixed numeric root key; __main_registerpath selects the same root
				// before writing.
				__main_reg.RootKey((uint)2147483649);
				htControls.Remove("__main_hard");
				__main_hard=new Hardware();
				htControls.Add("__main_hard",__main_hard);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_hard))
					CEnhancedObject.htShemotAzamim.Add(__main_hard,"__main_hard");
				__main_hard.GCCollect();
				// Handheld branch: smaller control heights, a tray icon, and the device browser
				// path. The desktop branch disables the backlight and minimize menus and uses the
				// desktop browser path.
				if (cPPC.ToLower(cul)=="true") {
					var__main_browser="\\windows\\iexplore.exe";
					this.__main_labban.Height = 14;
					this.__main_calendar.Height = 23;
					this.__main_lstsmall.Height = 70;
					this.__main_lstlarge.Height = 180;
					htControls.Remove("__main_ni");
					__main_ni=new NotifyIconNS.NotifyIcon();
					htControls.Add("__main_ni",__main_ni);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_ni))
						CEnhancedObject.htShemotAzamim.Add(__main_ni,"__main_ni");
					// The tray icon's Click goes through CEnhancedObject.MetapelEruim rather than
					// straight to a sub.
					__main_ni.Click += new System.EventHandler(CEnhancedObject.MetapelEruim);
					__main_ni.Add();
				} else {
					__main_mnubacklight.Enabled = bool.Parse("false".ToLower(cul));
					__main_mnuminimize.Enabled = bool.Parse("false".ToLower(cul));
					var__main_browser="c:\\program files\\internet explorer\\iexplore.exe";
					this.__main_labban.Height = 20;
				}
				// Loads sites.csv with ';' as the delimiter; the [0] on ";" turns the string into
				// the char the call takes.
				__main_tblsite.LoadCSV("sites.csv",";" [0],bool.Parse("true".ToLower(cul)),bool.Parse("true".ToLower(cul)));
				__main_tblsite.TableStyles [0].GridColumnStyles [__main_tblsite.TableStyles [0].GridColumnStyles[0].MappingName].Width = 224;
				// The site table is sorted ascending by its first column, which is also the column
				// widened to 224 pixels above.
				__main_tblsite.dataTable.DefaultView.Sort=__main_tblsite.TableStyles[0].GridColumnStyles[0].MappingName+" ASC";
				// The idle picture is drawn first. If tide.png is left over from an earlier
				// download it is drawn over it and the paging buttons are enabled; otherwise they
				// stay disabled until a download succeeds.
				__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("idle.jpg"), 0, 7, 240, 180);
				if (File.Exists(Path.Combine(b4pdir,"tide.png")).ToString(cul).ToLower(cul)=="true") {
					__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("tide.png"), (int)(var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul)), 7);
					__main_buttprev.Enabled = bool.Parse("true".ToLower(cul));
					__main_buttnext.Enabled = bool.Parse("true".ToLower(cul));
					__main_butttoday.Enabled = bool.Parse("true".ToLower(cul));
				} else {
					__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("idle.jpg"), 0, 7, 240, 180);
					__main_buttprev.Enabled = bool.Parse("false".ToLower(cul));
					__main_buttnext.Enabled = bool.Parse("false".ToLower(cul));
					__main_butttoday.Enabled = bool.Parse("false".ToLower(cul));
				}
				// __main_loadinifile runs after the form is shown and may replace
				// var__main_ticker; the three ticker settings below use bool.Parse, so a ticker
				// line other than true or false sends App_Start to ShowError.
				__main_frmmain.show();
				__main_loadinifile();
				__main_mnuticker.Checked = bool.Parse(var__main_ticker);
				__main_timerbanner.Enabled = bool.Parse(var__main_ticker);
				this.__main_labban.Visible = bool.Parse(var__main_ticker);
				// moonslarge.dat is opened with OpenOrCreate, read once for the phase images, and
				// closed straight after.
				htStreams.Add("_main_p1",new CStreamRandom( Path.Combine(b4pdir,"moonslarge.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
				htControls.Remove("__main_bin");
				__main_bin=new BinaryFile.BinaryFile((Stream)htStreams["_main_p1"],bool.Parse("true".ToLower(cul)));
				htControls.Add("__main_bin",__main_bin);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_bin))
					CEnhancedObject.htShemotAzamim.Add(__main_bin,"__main_bin");
		        string indx="0";
		        double topi=29;
		        // i runs from 0 to 29 inclusive, so exactly 30 images are read one after another;
		        // __main_ilphase index k holds the k-th image in the file.
		        for (double i=double.Parse(indx,cul);i<=topi;i = i+((double)1)) {
					__main_ilphase.Add (Other.GetBitmapFromString(__main_bin.RetrieveImage()));
		            indx = (i+1d).ToString(cul);
					}
				// Closing and removing "_main_c1" frees the key so later handlers can open their
				// own stream under the same name.
				if (htStreams.Contains("_main_p1"))	{
					((IStream)htStreams["_main_p1"]).Close();
					htStreams.Remove("_main_p1");
					GC.Collect();
				}
				// This lower bound is applied after __main_loadinifile has already set the day
				// count.
				__main_numglen.Minimum = 1;
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_app_start");
				return "";
			}
		}

		// Sub imgbuttconnect_Click
		private int err__main_imgbuttconnect_click=0;

		private string __main_imgbuttconnect_click() {
			string __a__errlbl="";
			string __b__errlbl="";
			string __c__errlbl="";
			string __d__errlbl="";
			string __e__errlbl="";
			string __g__errlbl="";
			int __errlno=0;
			bool __onerror=false;
			try {
				// Retry entry: when the counter is above zero, a previous call failed, and its
				// locals are restored from localVars. A counter of 1 means the failure came after
				// __errlno was set to 1, so __onerror skips the body and goes to the "Connection
				// error" message.
				if (err__main_imgbuttconnect_click>0) {
					__a__errlbl=this.localVars[0];
					__b__errlbl=this.localVars[1];
					__c__errlbl=this.localVars[2];
					__d__errlbl=this.localVars[3];
					__e__errlbl=this.localVars[4];
					__g__errlbl=this.localVars[5];
					if (err__main_imgbuttconnect_click==1) {
						err__main_imgbuttconnect_click=0;
						__onerror=true;
					}
				}
				if (!__onerror) {
					// The true branch is always taken, so this shows the wait cursor while the
					// blocking downloads run.
					Cursor.Current=bool.Parse("true".ToLower(cul))? Cursors.WaitCursor : Cursors.Default;
					__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("idle.jpg"), 0, 7, 240, 180);
					var__main_hasdata = "false";
					__main_timerbanner.Enabled = bool.Parse("false".ToLower(cul));
					__main_labban.Text = ' ' .ToString(cul)+"Connecting to the internet...";
					// Lets the form repaint the idle image and the "Connecting" text before the
					// blocking HTTP calls start.
					Application.DoEvents();
					// From here on, any exception takes the retry path in the catch block and ends
					// in the connection-error message rather than ShowError.
					__errlno=1;
					var__main_glen = __main_numglen.Value.ToString(cul);
					// 240 pixels per day: 3 days gives 720, which matches the 240-pixel paging
					// step in __main_buttprev_click and __main_buttnext_click.
					var__main_imgwidth = (((var__main_glen == "" ? 0d : double.Parse(var__main_glen,cul))*240d)).ToString(cul);
					// The calendar date is frozen as ticks here; both URL builders read
					// var__main_cdate, not the calendar.
					var__main_cdate=__main_calendar.Value.Ticks.ToString(cul);
					// Dim response As WebResponse
					htControls.Remove("__main_response");
					__main_response=new HTTP.WebResponse();
					htControls.Add("__main_response",__main_response);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_response))
						CEnhancedObject.htShemotAzamim.Add(__main_response,"__main_response");
					// Dim request As WebRequest
					htControls.Remove("__main_request");
					__main_request=new HTTP.WebRequest(__main_getgraphurl());
					htControls.Add("__main_request",__main_request);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_request))
						CEnhancedObject.htShemotAzamim.Add(__main_request,"__main_request");
					// 60000 ms, so a silent server fails after one minute and takes the retry
					// path.
					__main_request.TimeOut=60000;
					__main_response.Value=__main_request.GetResponse();
					var__main_ht=__main_response.GetString();
					__main_response.Close();
					// Takes the text between `<img src="` and `" alt="` in the graph page, which
					// is the image's path relative to the service's tide directory prefixed on the
					// next line.
					var__main_png=__main_splitdata(var__main_ht,"<img src="+'"' .ToString(cul),'"' .ToString(cul)+' ' .ToString(cul)+"alt="+'"' .ToString(cul));
					var__main_png="http://tbone.biol.sc.edu/tide/"+var__main_png;
					// The page text is cleared once the image path has been taken from it.
					var__main_ht="";
					// tide.png is rewritten and then drawn at the current var__main_imgleft.
					__main_downloadfile( "tide.png" ,var__main_png );
					__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("tide.png"), (int)(var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul)), 7);
					__main_lstsmall.Items.Clear();
					__main_lstlarge.Items.Clear();
					// Dim response As WebResponse
					// Dim request As WebRequest
					htControls.Remove("__main_request");
					// A second request fetches the text table; the same response object is reused,
					// with its Value replaced.
					__main_request=new HTTP.WebRequest(__main_gettableurl());
					htControls.Add("__main_request",__main_request);
					if (!CEnhancedObject.htShemotAzamim.Contains(__main_request))
						CEnhancedObject.htShemotAzamim.Add(__main_request,"__main_request");
					__main_request.ContentType="text/plain";
					__main_response.Value=__main_request.GetResponse();
					var__main_tb=__main_response.GetString();
					__main_response.Close();
					// Keeps only the text between `<font size='+0'>` and `</pre>`; the
					// replacements below then strip the remaining tags.
					var__main_tb=__main_splitdata(var__main_tb,"<font size='+0'>","</pre>");
					// Split on "\r\n".ToCharArray() splits on each of the two characters, so
					// "a\r\nb" gives ["a", "", "b"]; the empty elements are skipped in the loop
					// below.
					var__main_tb=var__main_tb.Replace('\n' .ToString(cul),"\r\n");
					var__main_tb=var__main_tb.Replace("<pre>","");
					var__main_tb=var__main_tb.Replace("<h2>","");
					var__main_tb=var__main_tb.Replace("</h2>","\r\n");
					// In coordinate text, the character in front of a compass letter N, S, E or W
					// is replaced by a degree sign.
					var__main_tb=var__main_tb.Replace("ｰ N",'°' .ToString(cul)+" N");
					var__main_tb=var__main_tb.Replace("ｰ S",'°' .ToString(cul)+" S");
					var__main_tb=var__main_tb.Replace("ｰ E",'°' .ToString(cul)+" E");
					var__main_tb=var__main_tb.Replace("ｰ W",'°' .ToString(cul)+" W");
					var__main_tb=var__main_tb.Replace("meters","m");
					// var__main_data now holds every table line, blanks included;
					// __main_getcoordinates later replaces it with split fields.
					var__main_data=var__main_tb.Split("\r\n" .ToCharArray());
					var__main_tb="";
					var__main_banner="";
					__g__errlbl = "0";
					// __g__errlbl carries the loop index as a string; it starts at "0" and is set
					// to i + 1 at the end of each pass, so __row equals i.
					double __topi_DIM=((Array)var__main_data).GetLength(0)-1.0;
					for (double __i_DIM=double.Parse(__g__errlbl,cul);__i_DIM<=__topi_DIM;__i_DIM = __i_DIM+((double)1)) {
						string[] __lines=(string[])var__main_data;
						int __row=(int)(__g__errlbl == "" ? 0d : double.Parse(__g__errlbl,cul));
						__c__errlbl = __lines[__row];
						// Only non-empty lines are used.
						if (!LCompareEqual(__c__errlbl == null ? "" : __c__errlbl,"")) {
							__d__errlbl = __lines[__row];
							// Every non-empty line goes to the small list; lines containing a
							// colon also go to the large list, whose entries
							// __main_lstlarge_selectionchanged parses as a date in characters 0–9
							// and a time in characters 12–16.
							__main_lstsmall.Items.Add(__d__errlbl == null ? "" : __d__errlbl);
							__a__errlbl = __lines[__row];
							// IndexOf is compared as a string with "-1", so the test is true
							// whenever a colon is present.
							if ((__a__errlbl == null ? "" : __a__errlbl).IndexOf(":",0).ToString(cul)!=(-1d).ToString(cul)) {
								__e__errlbl = __lines[__row];
								__main_lstlarge.Items.Add(__e__errlbl == null ? "" : __e__errlbl);
							}
							__b__errlbl = __lines[__row];
							// Each line is padded with four spaces on each side and followed by
							// '|', so the rotating banner shows the lines one after another.
							var__main_banner=var__main_banner+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+(__b__errlbl == null ? "" : __b__errlbl)+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+"|";
						}
						__g__errlbl = (__i_DIM+1d).ToString(cul);
					}

					// Reads the third item of the small list, so the table's third non-empty line
					// must hold the coordinates.
					__main_getcoordinates();
					Cursor.Current=bool.Parse("false".ToLower(cul))? Cursors.WaitCursor : Cursors.Default;
					var__main_hasdata="true";
					// Paging, Today and the map menu become usable only after both downloads and
					// the parse succeed.
					__main_buttprev.Enabled = bool.Parse(var__main_hasdata.ToLower(cul));
					__main_buttnext.Enabled = bool.Parse(var__main_hasdata.ToLower(cul));
					__main_butttoday.Enabled = bool.Parse(var__main_hasdata.ToLower(cul));
					__main_mnushowgoogle.Enabled = bool.Parse(var__main_hasdata.ToLower(cul));
					__main_timerbanner.Enabled = bool.Parse(var__main_ticker);
					return "";
				}
				// Reached only on the retry call after a failure in the network section.
				Cursor.Current=bool.Parse("false".ToLower(cul))? Cursors.WaitCursor : Cursors.Default;
				MessageBox.Show("Connection error or device is offline.",(" Shio"),MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				__main_timerbanner.Enabled = bool.Parse(var__main_ticker);
				return "";
			} catch (Exception __exception__) {
				// Exceptions raised before __errlno was set go straight to ShowError.
				if (__errlno>0) {
					this.lastError=__exception__;
					err__main_imgbuttconnect_click=__errlno;
					this.localVars=new string[] {__a__errlbl,__b__errlbl,__c__errlbl,__d__errlbl,__e__errlbl,__g__errlbl};
					// Recurses once: the retry resets the counter to 0 and skips the body.
					// Exceptions there occur with __errlno still 0, so they go to ShowError
					// instead of recursing again.
					return __main_imgbuttconnect_click();
				}
				ShowError(__exception__,"__main_imgbuttconnect_click");
				return "";
			}
		}

		// Sub Calendar_ValueChanged

		private string __main_calendar_valuechanged() {
			try {
				// Only warns; the chosen date is kept and will still be sent with the next
				// request.
				if (new DateTime((long)(double)__main_calendar.Value.Ticks).Year < 1970d || new DateTime((long)(double)__main_calendar.Value.Ticks).Year > 2025d)
					MessageBox.Show("Tide predictions are limited to a period between 1970 and 2025.",(" Shio"),MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_calendar_valuechanged");
				return "";
			}
		}

		// Function Splitdata ( p as String , b As String , e as string ) as string

		private string __main_splitdata(string var__main_p,string var__main_b,string var__main_e) {
			string __a__errlbl="";
			string __b__errlbl="";
			try {;
				// Position of the begin marker, kept as a string. The test below treats a match at
				// position 0 the same as no match.
				__b__errlbl = var__main_p.IndexOf(var__main_b,0).ToString(cul);
				if ((__b__errlbl == "" ? 0d : double.Parse(__b__errlbl,cul))>0d) {
					// The end marker is searched from the begin position plus 2.
					__a__errlbl = var__main_p.IndexOf(var__main_e,(int)(((__b__errlbl == "" ? 0d : double.Parse(__b__errlbl,cul))+2d))).ToString(cul);
					// Start is the end of the begin marker; length is the end position minus the
					// begin position minus the marker length. Example: for "xx<b>hi</e>" with
					// "<b>" and "</e>", begin 2 and end 7 give start 5 and length 2, so the result
					// is "hi".
					return Other.SubString(var__main_p,(int)(((__b__errlbl == "" ? 0d : double.Parse(__b__errlbl,cul))+var__main_b.Length)),(int)(((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))-(__b__errlbl == "" ? 0d : double.Parse(__b__errlbl,cul))-var__main_b.Length)));
				}
				// No begin marker found, so the result is empty.
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_splitdata");
				return "";
			}
		}

		// Sub Loadinifile
		private int err__main_loadinifile=0;

		private string __main_loadinifile() {
			string __a__errlbl="";
			string __b__errlbl="";
			string __c__errlbl="";
			string __d__errlbl="";
			string __e__errlbl="";
			string __g__errlbl="";
			string __i__errlbl="";
			string __m__errlbl="";
			string __o__errlbl="";
			string __q__errlbl="";
			int __errlno=0;
			bool __onerror=false;
			try {;
				// Same retry scheme as __main_imgbuttconnect_click: on a retry the ten locals are
				// restored from localVars, and a counter of 1 sends control to the
				// initialization-error message.
				if (err__main_loadinifile>0) {
					__a__errlbl=this.localVars[0];
					__b__errlbl=this.localVars[1];
					__c__errlbl=this.localVars[2];
					__d__errlbl=this.localVars[3];
					__e__errlbl=this.localVars[4];
					__g__errlbl=this.localVars[5];
					__i__errlbl=this.localVars[6];
					__m__errlbl=this.localVars[7];
					__o__errlbl=this.localVars[8];
					__q__errlbl=this.localVars[9];
					if (err__main_loadinifile==1) {
						err__main_loadinifile=0;
						__onerror=true;
					}
				}
				if (!__onerror) {
					// Set before anything is read, so any exception while loading settings takes
					// the retry path and shuts the program down with the "delete 'shio.ini'"
					// message.
					__errlno=1;
					if (File.Exists(Path.Combine(b4pdir,"shio.ini")).ToString(cul).ToLower(cul)=="true") {
						// The line order is sitenum, site, lat, lon, imgwidth, ticker, unit index,
						// time zone text, days, and it must match __main_saveinifile. A missing
						// line becomes "@eof@", except the two lines parsed directly, where a
						// missing line throws.
						this.htStreams.Add("_main_c1",new CStreamReader( Path.Combine(b4pdir,"shio.ini"), System.Text.Encoding.UTF8));
						__m__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var__main_sitenum = __m__errlbl==null? "@eof@" : __m__errlbl;
						__o__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var__main_site = __o__errlbl==null? "@eof@" : __o__errlbl;
						__i__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var__main_lat = __i__errlbl==null? "@eof@" : __i__errlbl;
						__a__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var__main_lon = __a__errlbl==null? "@eof@" : __a__errlbl;
						__e__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var__main_imgwidth = __e__errlbl==null? "@eof@" : __e__errlbl;
						__g__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						var__main_ticker = __g__errlbl==null? "@eof@" : __g__errlbl;
						// The saved combo index is applied through SelectedIndex.
						__main_cmbunits.SelectedIndex = (int)double.Parse(((CStreamReader)htStreams["_main_c1"]).ReadLine (),cul);
						__d__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
						__main_txtzt.Text = __d__errlbl==null? "@eof@" : __d__errlbl;
						// The value passes through int, so a saved "3.7" would become 3.
						__main_numglen.Value = (decimal)(int)double.Parse(((CStreamReader)htStreams["_main_c1"]).ReadLine (),cul);
						// The shio.ini reader is closed before lastdata.ini is opened under the
						// same "_main_c1" key.
						if (htStreams.Contains("_main_c1"))	{
							((IStream)htStreams["_main_c1"]).Close();
							htStreams.Remove("_main_c1");
							GC.Collect();
						}
						// A saved ini means a site was chosen earlier, so the map menu is enabled
						// at once.
						__main_mnushowgoogle.Enabled = bool.Parse("true".ToLower(cul));
					} else {
						// With no shio.ini, the time zone comes from the system, the days default
						// to 3, and the settings panel opens for the user.
						__main_txtzt.Text = __main_gettimezone();
						__main_numglen.Value = 3;
						__main_pansetting.Visible = bool.Parse("true".ToLower(cul));
					}
					// The time-zone value always follows the text box, whether it was loaded or
					// computed.
					var__main_zt = __main_txtzt.Text;
					if (File.Exists(Path.Combine(b4pdir,"lastdata.ini")).ToString(cul).ToLower(cul)=="true") {
						var__main_banner=new string(' ',20)+"Last saved data"+new string(' ',19)+"Last saved data"+new string(' ',19);
						this.htStreams.Add("_main_c1",new CStreamReader( Path.Combine(b4pdir,"lastdata.ini"), System.Text.Encoding.UTF8));
						// The loop breaks right after a read maps null to "@eof@", so that marker
						// is never added to a list.
						while (!LCompareEqual(var__main_d,"@eof@")) {
							__q__errlbl = ((CStreamReader)htStreams["_main_c1"]).ReadLine();
							var__main_d = __q__errlbl==null? "@eof@" : __q__errlbl;
							if (LCompareEqual(var__main_d,"@eof@")) break;
							__main_lstsmall.Items.Add(var__main_d);
							// Lines containing a colon also go to the large list, the same rule
							// the download uses.
							if (var__main_d.IndexOf(":",0).ToString(cul)!=(-1d).ToString(cul)) {
								__main_lstlarge.Items.Add(var__main_d);
							}
							var__main_banner=var__main_banner+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+var__main_d+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+' ' .ToString(cul)+"|";
						}
						if (htStreams.Contains("_main_c1"))	{
							((IStream)htStreams["_main_c1"]).Close();
							htStreams.Remove("_main_c1");
							GC.Collect();
						}
					} else {
						// With no saved data, the banner shows usage steps instead.
						var__main_banner=new string(' ',6)+"When online: 1. select a site in the Data menu, 2. Pick a start date, 3. Set the prediction range and unit in the File menu, 4. Tap on [get] to download the data."+new string(' ',6);
					}
					return "";
				}
				// Retry path: the reader left open by the failure is closed before the error
				// message is shown and the program is shut down.
				if (htStreams.Contains("_main_c1"))	{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}
				MessageBox.Show("Initialization error. Please delete 'shio.ini' and try again.",(" Shio"),MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				// Closing the main form ends the message loop; if no main form is recorded,
				// CloseProgram tears things down directly.
				if (mainForm != null) mainForm.Close();
				else this.CloseProgram();
				return "";
			} catch (Exception __exception__) {
				if (__errlno>0) {
					this.lastError=__exception__;
					err__main_loadinifile=__errlno;
					this.localVars=new string[] {__a__errlbl,__b__errlbl,__c__errlbl,__d__errlbl,__e__errlbl,__g__errlbl,__i__errlbl,__m__errlbl,__o__errlbl,__q__errlbl};
					return __main_loadinifile();
				}
				ShowError(__exception__,"__main_loadinifile");
				return "";
			}
		}

		// Sub mnushowgoogle_Click

		private string __main_mnushowgoogle_click() {
			try {
				// Handheld and desktop use different map query strings; both escape lat and lon
				// and join them with "%2C", an encoded comma.
				if (cPPC.ToLower(cul)=="true")
					Other.Shell(var__main_browser,"http://maps.google.com/maps?f=q&output=html&zoom=3&q="+Uri.EscapeDataString(var__main_lat)+"%2C"+Uri.EscapeDataString(var__main_lon));
				else
					Other.Shell(var__main_browser,"http://maps.google.com/?q="+Uri.EscapeDataString(var__main_lat)+"%2C"+Uri.EscapeDataString(var__main_lon)+"&iwloc=addr&ie=UTF8&om=&z=15&ll="+Uri.EscapeDataString(var__main_lat)+"%2C"+Uri.EscapeDataString(var__main_lon));
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnushowgoogle_click");
				return "";
			}
		}

		// Sub mnuexit_Click

		private string __main_mnuexit_click() {
			try {
				// With a main form, closing it leaves shutdown to the form's close handling;
				// without one, CloseProgram runs directly.
				if (mainForm != null) mainForm.Close();
				else CloseProgram();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnuexit_click");
				return "";
			}
		}

		// Function exitprogram () as string

		private string __main_exitprogram() {
			string var__main_ok="";
			try {;
				// The dialog result is turned into a number string; DialogResult.No has the value
				// 7.
				var__main_ok=((int)MessageBox.Show("Sure to close Shio?",(" Confirmation"),MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)).ToString(cul);
				if (var__main_ok.Equals("7")) {
					// No keeps the main form open, and nothing is saved.
					__main_frmmain.cancelClose = true;
					return "";
				}
				// On confirmation, the registry path is written, then settings and data are saved.
				__main_registerpath();
				__main_saveinifile();
				__main_hard.GCCollect();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_exitprogram");
				return "";
			}
		}

		// Sub mnuabout_Click

		private string __main_mnuabout_click() {
			string var__main_msg="";
			try {
				// The first line names the platform from cPPC; the remaining lines are fixed text
				// plus the runtime version from __main_hard.NetVersion.
				if (cPPC.ToLower(cul)=="true")
					var__main_msg="Shio for the Pocket PC\r\n";
				else
					var__main_msg="Shio for the Desktop\r\n";
				var__main_msg=var__main_msg+"Ver 1.02\r\n";
				var__main_msg=var__main_msg+"No liability whatsoever assumed.\r\n\r\n";
				var__main_msg=var__main_msg+"Alex Tidewright\r\n";
				var__main_msg=var__main_msg+"author@tides.example\r\n";
				var__main_msg=var__main_msg+"www.tides.example/pocket/\r\n\r\n";
				var__main_msg=var__main_msg+"Basic4PPC Ver 6.50\r\n";
				var__main_msg=var__main_msg+".NET Ver "+__main_hard.NetVersion+"\r\n";
				var__main_msg=var__main_msg+"Calculations and graphics\r\n";
				var__main_msg=var__main_msg+"by David Flater's XTide Program";
				__main_lababout.Text = var__main_msg;
				// The variable is reused for the disclaimer text, which goes to the second label.
				var__main_msg="Do not use this program as a basis for any decisions that could result in harm to people, other organisms, or property."+' ' .ToString(cul)+"Do not rely on these predictions if you need guaranteed results.";
				// The logo is drawn into the form's graphics at 10,15, sized 42 × 47, before the
				// form is shown.
				__main_frmabout.drawImage (__main_frmabout.graphics,Other.GetBitmapFromString("shio.gif"), 10, 15, 42, 47);
				__main_labterm.Text = var__main_msg;
				__main_frmabout.show();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnuabout_click");
				return "";
			}
		}

		// Function getcoordinates() as string

		private string __main_getcoordinates() {
			string __a__errlbl="";
			string __b__errlbl="";
			string __c__errlbl="";
			string __d__errlbl="";
			string __e__errlbl="";
			string __g__errlbl="";
			try {;
				// The third small-list line is split on commas; the first field is latitude and
				// the second longitude.
				var__main_data=__main_lstsmall.Items[2].ToString().Split(",".ToCharArray());
				var__main_ns="1";
				var__main_ew="1";
				__a__errlbl = ((string[])var__main_data)[0];
				// The sign multipliers start at 1 and become −1 when the latitude field contains S
				// or the longitude field contains W.
				if ((__a__errlbl==null?"":__a__errlbl).IndexOf("S",0).ToString(cul)!=(-1d).ToString(cul))
					var__main_ns=(-1d).ToString(cul);
				__b__errlbl = ((string[])var__main_data)[1];
				if ((__b__errlbl==null?"":__b__errlbl).IndexOf("W",0).ToString(cul)!=(-1d).ToString(cul))
					var__main_ew=(-1d).ToString(cul);
				__c__errlbl = ((string[])var__main_data)[0];
				__e__errlbl = ((string[])var__main_data)[0];
				// The last three characters of the field are dropped before parsing. Example:
				// "12.3456° N" is 10 characters, leaving "12.3456", so lat becomes 12.3456 (or
				// −12.3456 for S).
				var__main_lat=(double.Parse(Other.SubString((__c__errlbl==null?"":__c__errlbl),0,(int)((__e__errlbl==null?"":__e__errlbl).Length-3d)),cul)*(var__main_ns == "" ? 0d : double.Parse(var__main_ns,cul))).ToString(cul);
				__d__errlbl = ((string[])var__main_data)[1];
				__g__errlbl = ((string[])var__main_data)[1];
				// Same for longitude: " 45.6789° W" loses "° W", and double.Parse accepts the
				// leading space, giving −45.6789.
				var__main_lon=(double.Parse(Other.SubString((__d__errlbl==null?"":__d__errlbl),0,(int)((__g__errlbl==null?"":__g__errlbl).Length-3d)),cul)*(var__main_ew == "" ? 0d : double.Parse(var__main_ew,cul))).ToString(cul);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_getcoordinates");
				return "";
			}
		}

		// Sub Saveinifile

		private string __main_saveinifile() {
			try {;
				// The lines are written in the order __main_loadinifile reads them; false means
				// the file is overwritten, not appended.
				this.htStreams.Add("_main_c1",new CStreamWriter( Path.Combine(b4pdir,"shio.ini"), false, System.Text.Encoding.UTF8));
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(var__main_sitenum);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(var__main_site);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(var__main_lat);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(var__main_lon);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(var__main_imgwidth);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(var__main_ticker);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(__main_cmbunits.SelectedIndex.ToString(cul));
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(__main_txtzt.Text);
				((CStreamWriter)htStreams["_main_c1"]).WriteLine(__main_numglen.Value.ToString(cul));
		       string indx="0";
		       double k=20;
		        // i runs from 0 to 20, so 21 "0" lines follow the nine settings;
		        // __main_loadinifile reads only the first nine lines.
		        for (double i=double.Parse(indx,cul);i<=k;i = i+((double)1)) {
					((CStreamWriter)htStreams["_main_c1"]).WriteLine ("0");
		            indx = (i+1d).ToString(cul);
				}
				if (htStreams.Contains("_main_c1"))	{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				};
				// Without a completed download, only shio.ini is written, and any earlier
				// lastdata.ini stays untouched.
				if ((!(var__main_hasdata.ToLower(cul)=="true")).ToString(cul).ToLower(cul).Equals("true"))
					return "";
				// Every small-list line is saved, and __main_loadinifile rebuilds both lists and
				// the banner from them.
				this.htStreams.Add("_main_c1",new CStreamWriter( Path.Combine(b4pdir,"lastdata.ini"), false, System.Text.Encoding.UTF8));
				indx="0";
				double topi=__main_lstsmall.Items.Count-1.0;
				// indx tracks i, so item i is written on each pass.
				for (double i=double.Parse(indx,cul);i<=topi;i = i+((double)1)) {
					((CStreamWriter)htStreams["_main_c1"]).WriteLine(__main_lstsmall.Items[(int)(indx == "" ? 0d : double.Parse(indx,cul))].ToString());
					indx = (i+1d).ToString(cul);
				}
				if (htStreams.Contains("_main_c1"))	{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_saveinifile");
				return "";
			}
		}

		// Function getgraphurl() as string

		private string __main_getgraphurl() {
			try {
				// Builds a semicolon-separated parameter list: graph size from imgwidth and
				// imgheight, days, units, the date rebuilt from the var__main_cdate ticks, and the
				// site already percent-encoded by __main_tblsite_selectionchanged.
				return "http://tbone.biol.sc.edu/tide/tideshow.cgi?"+"tplotdir=horiz;"+"type=graph;"+"gx="+var__main_imgwidth+";"+"gy="+var__main_imgheight+";"+"caltype=new;"+"interval=00%3A30;"+"glen="+var__main_glen+";"+"fontsize=%2B0;"+"units="+var__main_unit+";"+"comment=1;"+"year="+new DateTime((long)(var__main_cdate == "" ? 0d : double.Parse(var__main_cdate,cul))).Year.ToString(cul)+";"+"month="+new DateTime((long)(var__main_cdate == "" ? 0d : double.Parse(var__main_cdate,cul))).Month.ToString(cul)+";"+"day="+new DateTime((long)(var__main_cdate == "" ? 0d : double.Parse(var__main_cdate,cul))).Day.ToString(cul)+";"+"hour=00;"+"min=00;"+"tzone=local;"+"ampm24=24;"+"colortext=black;"+"colordatum=white;"+"colormsl=yellow;"+"colortics=red;"+"colorday=skyblue;"+"colornight=deep-%3Cbr%20%2F%3E"+"skyblue;"+"colorebb=seagreen;"+"colorflood=blue;"+"site="+var__main_site+";"+"d_year=;"+"d_month=Jan;"+"d_day=01;"+"d_hour=00;"+"d_min=00";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_getgraphurl");
				return "";
			}
		}

		// Sub butttoday_Click

		private string __main_butttoday_click() {
			try {
				// Offset 0 shows the first 240 pixels, the start of the forecast.
				var__main_imgleft = "0";
				__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("tide.png"), (int)(var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul)), 7);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_butttoday_click");
				return "";
			}
		}

		// Sub frmmain_Close

		private string __main_frmmain_close() {
			try {
				// Runs the exit confirmation, which can cancel the close.
				__main_exitprogram();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_frmmain_close");
				return "";
			}
		}

		// Function gettableurl() as string

		private string __main_gettableurl() {
			try {
				// Same parameters as the graph URL, but with type=table, a fixed 320 × 240 size
				// and cleanout=1; the graph width does not apply here.
				return "http://tbone.biol.sc.edu/tide/tideshow.cgi?"+"type=table;"+"tplotdir=horiz;"+"gx=320;"+"gy=240;"+"caltype=new;"+"interval=00%3A30;"+"glen="+var__main_glen+";"+"fontsize=%2B0;"+"units="+var__main_unit+";"+"cleanout=1;"+"comment=1;"+"year="+new DateTime((long)(var__main_cdate == "" ? 0d : double.Parse(var__main_cdate,cul))).Year.ToString(cul)+";"+"month="+new DateTime((long)(var__main_cdate == "" ? 0d : double.Parse(var__main_cdate,cul))).Month.ToString(cul)+";"+"day="+new DateTime((long)(var__main_cdate == "" ? 0d : double.Parse(var__main_cdate,cul))).Day.ToString(cul)+";"+"hour=00;"+"min=00;"+"tzone=local;"+"ampm24=24;"+"colortext=black;"+"colordatum=white;"+"colormsl=yellow;"+"colortics=red;"+"colorday=skyblue;"+"colornight=deep-%3Cbr%20%2F%3E"+"skyblue;"+"colorebb=seagreen;"+"colorflood=blue;"+"site="+var__main_site+";"+"d_year=;"+"d_month=Jan;"+"d_day=01;"+"d_hour=00;"+"d_min=00";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_gettableurl");
				return "";
			}
		}

		// Sub timerbanner_Tick

		private string __main_timerbanner_tick() {
			try {
				// Moves the first character to the end on each tick, so "abc" becomes "bca".
				var__main_banner = Other.SubString(var__main_banner,1,(int)((var__main_banner.Length-1.0)))+Other.SubString(var__main_banner,0,1);
				__main_labban.Text = var__main_banner;
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_timerbanner_tick");
				return "";
			}
		}

		// Sub registerpath

		private string __main_registerpath() {
			try {
				// Selects the same root as App_Start, creates the key if needed, and stores the
				// program path under "Path".
				__main_reg.RootKey((uint)2147483649);
				__main_reg.CreateSubKey( "" ,var__main_regkey);
				__main_reg.SetStringValue(var__main_regkey,  "Path" , b4pdir+"\\shio.exe" );
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_registerpath");
				return "";
			}
		}

		// Sub buttpanel_Click

		private string __main_buttpanel_click() {
			try {
				// Copies the text-box time zone into var__main_zt before hiding the panel; the
				// day-count calculation reads only var__main_zt.
				var__main_zt = __main_txtzt.Text;
				__main_pansetting.Visible = bool.Parse("false".ToLower(cul));
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_buttpanel_click");
				return "";
			}
		}

		// Sub mnubacklight_Click

		private string __main_mnubacklight_click() {
			try {
				// Same toggle as the ticker, giving lowercase "true" or "false"; the menu check
				// mark follows the backlight state.
				var__main_backlight = (!(var__main_backlight.ToLower(cul)=="true")).ToString(cul).ToLower(cul);
				if (var__main_backlight.ToLower(cul)=="true") {
					__main_hard.BackLightOn();
					__main_mnubacklight.Checked = bool.Parse("true".ToLower(cul));
				} else {
					__main_hard.BackLightNormal();
					__main_mnubacklight.Checked = bool.Parse("false".ToLower(cul));
				}
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnubacklight_click");
				return "";
			}
		}

		// Function moonlongitude() as string

		private string __main_moonlongitude() {
			string var__main_t2="";
			try {
				// t2 is time since a fixed day count, in units of 36525 days; it must be computed
				// from a current var__main_jd.
				var__main_t2 = (((var__main_jd == "" ? 0d : double.Parse(var__main_jd,cul))-2.4515450000E+06+0.00074074)/36525.0).ToString(cul);
				// Base longitude in degrees as a quadratic in t2; the lines below add eight cosine
				// terms whose degree arguments are turned into radians by dividing by rad.
				var__main_l_moon = ((double.Parse("218.3166",cul)+double.Parse("481267.8811",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))-double.Parse("0.0015",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("6.2888",cul)*Math.Cos((double.Parse("477198.8680",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("44.9630",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("1.2740",cul)*Math.Cos((double.Parse("413335.3500",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("10.7400",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("0.6583",cul)*Math.Cos((double.Parse("890534.2200",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("145.7000",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("0.2136",cul)*Math.Cos((double.Parse("954397.7400",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("179.9300",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("0.1851",cul)*Math.Cos((double.Parse("35999.0500",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("87.5300",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("0.1144",cul)*Math.Cos((double.Parse("966404.0000",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("276.5000",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("0.0588",cul)*Math.Cos((double.Parse("63863.5000",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("124.2000",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				var__main_l_moon = ((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))+double.Parse("0.0571",cul)*Math.Cos((double.Parse("377336.3000",cul)*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))+double.Parse("13.2000",cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul)))).ToString(cul);
				// The sum in degrees is turned into radians and reduced into [0, 2π).
				var__main_l_moon = __main_pai(((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul))).ToString(cul));
				// Angle between the moon and the sun, reduced into [0, 2π). It needs
				// var__main_l_sun from __main_sunlongitude, so that must run first.
				var__main_mage = __main_pai(((var__main_l_moon == "" ? 0d : double.Parse(var__main_l_moon,cul))-(var__main_l_sun == "" ? 0d : double.Parse(var__main_l_sun,cul))).ToString(cul));
				// Dividing by this constant turns the angle into days: the largest value, just
				// under pi2, gives about 29.53, so its floor stays within 0–29, the 30 entries of
				// __main_ilphase.
				var__main_mage = ((var__main_mage == "" ? 0d : double.Parse(var__main_mage,cul))/double.Parse("0.21276871038558",cul)).ToString(cul);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_moonlongitude");
				return "";
			}
		}

		// Sub ni_Click

		private string __main_ni_click() {
			try {
				// Brings the main form back when the tray icon is tapped.
				__main_frmmain.show();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_ni_click");
				return "";
			}
		}

		// Sub mnunewsite_Click

		private string __main_mnunewsite_click() {
			try {
				__main_frmselectsite.show();
				// Highlights the last chosen site: row sitenum in the column of the table's first
				// column style.
				__main_tblsite.CurrentCell = new DataGridCell((int)(var__main_sitenum == "" ? 0d : double.Parse(var__main_sitenum,cul)),__main_tblsite.dataTable.Columns[__main_tblsite.TableStyles[0].GridColumnStyles[0].MappingName].Ordinal);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnunewsite_click");
				return "";
			}
		}

		// Sub buttprev_Click

		private string __main_buttprev_click() {
			try {
				// Previous page: the offset moves right by 240. Example with width 720: from 0 it
				// reaches 240, which wraps to −480, the last page; then −480 to −240 to 0.
				var__main_imgleft = ((var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul))+240d).ToString(cul);
				if (((var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul))).ToString(cul).Equals((240d).ToString(cul)))
					var__main_imgleft = (0d-(var__main_imgwidth == "" ? 0d : double.Parse(var__main_imgwidth,cul))+240d).ToString(cul);
				__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("tide.png"), (int)(var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul)), 7);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_buttprev_click");
				return "";
			}
		}

		// Function sunlongitude () as string

		private string __main_sunlongitude() {
			string __a__errlbl="";
			string var__main_t2="";
			string var__main_mper="";
			try {;
				__a__errlbl = (((var__main_jd == "" ? 0d : double.Parse(var__main_jd,cul))-2.4515450000E+06+0.00074074)/36525.0).ToString(cul);
				// Sun base longitude as a polynomial in t, divided by rad to give radians; it is
				// not reduced here, because __main_moonlongitude reduces the difference.
				var__main_l_sun = ((double.Parse("280.46645",cul)+double.Parse("36000.76983",cul)*(__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))+double.Parse("0.0003032",cul)*((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))*new DDouble(2.0)))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul))).ToString(cul);
				// A second angle in radians whose sines give the correction below.
				var__main_t2 = ((double.Parse("357.52910",cul)+double.Parse("35999.05030",cul)*(__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))-double.Parse("0.0001559",cul)*((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))*new DDouble(2.0))-double.Parse("0.00000048",cul)*((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))*new DDouble(3.0)))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul))).ToString(cul);
				// Correction made of three sine terms of t2 with time-dependent coefficients,
				// divided by rad to give radians.
				var__main_mper = (((double.Parse("1.9146",cul)-double.Parse("0.004817",cul)*(__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))-double.Parse("0.000014",cul)*((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))*new DDouble(2.0)))*Math.Sin((var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul)))+(double.Parse("0.019993",cul)-double.Parse("0.000101",cul)*(__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul)))*Math.Sin((2.0*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul))))+double.Parse("0.000290",cul)*Math.Sin((3.0*(var__main_t2 == "" ? 0d : double.Parse(var__main_t2,cul)))))/(var__main_rad == "" ? 0d : double.Parse(var__main_rad,cul))).ToString(cul);
				var__main_l_sun = ((var__main_l_sun == "" ? 0d : double.Parse(var__main_l_sun,cul))+(var__main_mper == "" ? 0d : double.Parse(var__main_mper,cul))).ToString(cul);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_sunlongitude");
				return "";
			}
		}

		// Sub tblsite_SelectionChanged(colname as String, row as String)

		private string __main_tblsite_selectionchanged(string var__main_colname,string var__main_row) {
			string __a__errlbl="";
			string __b__errlbl="";
			try {;
				// The selected row becomes sitenum, and __main_saveinifile stores it so the same
				// row is selected next time.
				var__main_sitenum = var__main_row;
				// The cell text in the clicked column at that row is the site name shown on the
				// button.
				var__main_site = (string)__main_tblsite.GetCell(var__main_colname,(int)(var__main_sitenum == "" ? 0d : double.Parse(var__main_sitenum,cul)),true);
				__main_buttselected.Text = var__main_site;
				__a__errlbl = "";
				__b__errlbl = "0";
				// Loop over every character of the name.
				double topi=var__main_site.Length-1d;
				for (double i=double.Parse(__b__errlbl,cul);i<=topi;i = i+((double)1)) {
					// Each character's numeric code goes through DecToHex and is prefixed with
					// '%', so the name can be placed directly in the request URLs.
					__a__errlbl=__a__errlbl+"%"+__main_bit.DecToHex((int)(double)Other.SubString(var__main_site,(int)((__b__errlbl == "" ? 0d : double.Parse(__b__errlbl,cul))),1)[0]);
					__b__errlbl = (i+1d).ToString(cul);
				}
				// The encoded form replaces the plain name, and it is this encoded text that goes
				// into shio.ini and both URLs.
				var__main_site = __a__errlbl;
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_tblsite_selectionchanged");
				return "";
			}
		}

		// Sub downloadfile(localfile as String , url as string)

		private string __main_downloadfile(string var__main_localfile,string var__main_url) {
			string __a__errlbl="";
			try {;
				// Dim response As WebResponse
				htControls.Remove("__main_response");
				__main_response=new HTTP.WebResponse();
				htControls.Add("__main_response",__main_response);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_response))
					CEnhancedObject.htShemotAzamim.Add(__main_response,"__main_response");
				// Dim request As WebRequest
				htControls.Remove("__main_request");
				// A fresh request and response per download; both are removed before being added
				// again so htControls keeps one entry each.
				__main_request=new HTTP.WebRequest(var__main_url);
				htControls.Add("__main_request",__main_request);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_request))
					CEnhancedObject.htShemotAzamim.Add(__main_request,"__main_request");
				__main_request.TimeOut=60000;
				__main_response.Value=__main_request.GetResponse();
				htControls.Remove("__main_reader");
				// Reader over the HTTP response stream.
				__main_reader=new BinaryFile.BinaryFile(__main_response.GetStream(),bool.Parse("true".ToLower(cul)));
				htControls.Add("__main_reader",__main_reader);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_reader))
					CEnhancedObject.htShemotAzamim.Add(__main_reader,"__main_reader");
				// The local file is opened with OpenOrCreate under "_main_c1", so that key must be
				// free when this runs.
				this.htStreams.Add("_main_c1",new CStreamRandom( Path.Combine(b4pdir,var__main_localfile), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
				htControls.Remove("__main_writer");
				__main_writer=new BinaryFile.BinaryFile((Stream)htStreams["_main_c1"],bool.Parse("false".ToLower(cul)));
				htControls.Add("__main_writer",__main_writer);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_writer))
					CEnhancedObject.htShemotAzamim.Add(__main_writer,"__main_writer");
				// Data is copied 4096 bytes at a time, writing only the count each read returned,
				// until a read returns 0.
				var__main_buffer=new byte[4096];
				__a__errlbl = __main_reader.ReadBytes(((byte[])var__main_buffer), 4096).ToString(cul);
				while ((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))>0d) {
					__main_writer.WriteBytes(((byte[])var__main_buffer), 0, (int)(__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul)));
					__a__errlbl = __main_reader.ReadBytes(((byte[])var__main_buffer), 4096).ToString(cul);
				}
				if (htStreams.Contains("_main_c1"))	{
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}
				// The response is closed after the file is released.
				__main_response.Close();
				return "";
			} catch (Exception __exception__) {
				// The file and the response are released, so the next download can open them.
				if (htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); }
				if (__main_response.Value != null) __main_response.Close();
				ShowError(__exception__,"__main_downloadfile");
				return "";
			}
		}

		// Sub mnuminimize_Click

		private string __main_mnuminimize_click() {
			try {
				// Handheld only; the desktop branch of App_Start disables this menu.
				__main_hard.ShowTodayScreen();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnuminimize_click");
				return "";
			}
		}

		// Sub buttud_Click

		private string __main_buttud_click() {
			try {
				// With no data there is nothing to show, so the details form is not opened.
				if ((__main_lstlarge.Items.Count.ToString(cul)).Equals((0d).ToString(cul))) {
					MessageBox.Show("Please download tide prediction data first.",(" Shio"),MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
					return "";
				}
				// With no selection, the first row is selected so the details form has a line to
				// show.
				if ((__main_lstlarge.SelectedIndex.ToString(cul)).Equals((-1d).ToString(cul)))
					__main_lstlarge.SelectedIndex = 0;
				__main_frmdetails.show();
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_buttud_click");
				return "";
			}
		}

		// Sub buttnext_Click

		private string __main_buttnext_click() {
			try {
				// Next page: the offset moves left by 240. Example with width 720: 0 to −240 to
				// −480, then −720 equals −width and wraps to 0.
				var__main_imgleft = ((var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul))-240d).ToString(cul);
				if (((var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul))).ToString(cul).Equals((0d-(var__main_imgwidth == "" ? 0d : double.Parse(var__main_imgwidth,cul))).ToString(cul))) {
					var__main_imgleft = "0";
				}
				__main_frmmain.drawImage (__main_frmmain.graphics,Other.GetBitmapFromString("tide.png"), (int)(var__main_imgleft == "" ? 0d : double.Parse(var__main_imgleft,cul)), 7);
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_buttnext_click");
				return "";
			}
		}

		// Sub mnusetting_Click

		private string __main_mnusetting_click() {
			try {
				__main_pansetting.Visible = bool.Parse("true".ToLower(cul));
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_mnusetting_click");
				return "";
			}
		}

		// Sub lstlarge_SelectionChanged(index as String , value as string)

		private string __main_lstlarge_selectionchanged(string var__main_index,string var__main_value) {
			string __a__errlbl="";
			string __b__errlbl="";
			try {
				// "yyyy-mm-dd" becomes "yyyy-MM-dd", since lowercase mm means minutes.
				dateFormat="yyyy-mm-dd".ToLower(cul).Replace("m","M");
				timeFormat="HH:mm".Replace("M","m").Replace("S","s").Replace("T","t");
				// Characters 0–9 of the line give the date; DateTimeParse's result is used as
				// ticks.
				var__main_d=Other.DateTimeParse(Other.SubString(var__main_value,0,10),dateFormat).ToString(cul);
				// Characters 12–16 give the time; taking it modulo 864e9 (ticks per day, at 100 ns
				// per tick) keeps only the time of day. Example: "14:30" gives 522e9.
				__a__errlbl=(Other.DateTimeParse(Other.SubString(var__main_value,12,5),timeFormat)%(864.0*1000000000.0)).ToString(cul);
				__a__errlbl=((var__main_d == "" ? 0d : double.Parse(var__main_d,cul))+(__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))).ToString(cul);
				// Date plus time in ticks, divided by 864e9, gives days; the offset is added, and
				// the time zone in hours divided by 24 is subtracted. Example: zone "+02.00"
				// subtracts about 0.0833.
				var__main_jd=((__a__errlbl == "" ? 0d : double.Parse(__a__errlbl,cul))/(864.0*1000000000.0)+1721425.5-((var__main_zt == "" ? 0d : double.Parse(var__main_zt,cul))/24.0)).ToString(cul);
				// Sun before moon: __main_moonlongitude reads var__main_l_sun.
				__main_sunlongitude();
				__main_moonlongitude();
				// The floor of the moon age picks one of the 30 phase images, drawn at 70,0 and
				// sized 170 × 100.
				__main_frmdetails.drawImage (__main_frmdetails.graphics,Other.GetBitmapFromString(
					__main_ilphase[(int)(Math.Floor ((double)(var__main_mage == "" ? 0d : double.Parse(var__main_mage,cul))))])
					, 70, 0, 170, 100);
				// "n2" does not start with 'd', so the age is formatted with two decimals: 12.3456
				// shows as "12.35 days".
				__main_labage.Text = "Moon age:\r\n"+((__b__errlbl = "N2".ToLower(cul))[0] != 'd' ?(var__main_mage == "" ? 0d : double.Parse(var__main_mage,cul)).ToString( __b__errlbl,cul): ((int)(var__main_mage == "" ? 0d : double.Parse(var__main_mage,cul))).ToString( __b__errlbl,cul))+" days";
				return "";
			} catch (Exception __exception__) {
				ShowError(__exception__,"__main_lstlarge_selectionchanged");
				return "";
			}
		}
		// Init controls
		private void initialize() {

			// Each delegate type matches the handler's parameter count: del0 none, del1 one, del2
			// two, del3 three string arguments.
			htSubs.Add("__main_lstlarge_selectionchanged",new del2(__main_lstlarge_selectionchanged));
			htSubs.Add("__main_mnusetting_click",new del0(__main_mnusetting_click));
			htSubs.Add("__main_buttnext_click",new del0(__main_buttnext_click));
			htSubs.Add("__main_buttud_click",new del0(__main_buttud_click));
			htSubs.Add("__main_mnuminimize_click",new del0(__main_mnuminimize_click));
			htSubs.Add("__main_downloadfile",new del2(__main_downloadfile));
			htSubs.Add("__main_tblsite_selectionchanged",new del2(__main_tblsite_selectionchanged));
			htSubs.Add("__main_sunlongitude",new del0(__main_sunlongitude));
			htSubs.Add("__main_buttprev_click",new del0(__main_buttprev_click));
			htSubs.Add("__main_mnunewsite_click",new del0(__main_mnunewsite_click));
			htSubs.Add("__main_ni_click",new del0(__main_ni_click));
			htSubs.Add("__main_moonlongitude",new del0(__main_moonlongitude));
			htSubs.Add("__main_mnubacklight_click",new del0(__main_mnubacklight_click));
			htSubs.Add("__main_buttpanel_click",new del0(__main_buttpanel_click));
			htSubs.Add("__main_registerpath",new del0(__main_registerpath));
			htSubs.Add("__main_timerbanner_tick",new del0(__main_timerbanner_tick));
			htSubs.Add("__main_gettableurl",new del0(__main_gettableurl));
			htSubs.Add("__main_frmmain_close",new del0(__main_frmmain_close));
			htSubs.Add("__main_butttoday_click",new del0(__main_butttoday_click));
			htSubs.Add("__main_getgraphurl",new del0(__main_getgraphurl));
			htSubs.Add("__main_saveinifile",new del0(__main_saveinifile));
			htSubs.Add("__main_getcoordinates",new del0(__main_getcoordinates));
			htSubs.Add("__main_mnuabout_click",new del0(__main_mnuabout_click));
			htSubs.Add("__main_exitprogram",new del0(__main_exitprogram));
			htSubs.Add("__main_mnuexit_click",new del0(__main_mnuexit_click));
			htSubs.Add("__main_mnushowgoogle_click",new del0(__main_mnushowgoogle_click));
			htSubs.Add("__main_loadinifile",new del0(__main_loadinifile));
			htSubs.Add("__main_splitdata",new del3(__main_splitdata));
			htSubs.Add("__main_calendar_valuechanged",new del0(__main_calendar_valuechanged));
			htSubs.Add("__main_imgbuttconnect_click",new del0(__main_imgbuttconnect_click));
			htSubs.Add("__main_app_start",new del0(__main_app_start));
			htSubs.Add("__main_mnuticker_click",new del0(__main_mnuticker_click));
			htSubs.Add("__main_gettimezone",new del0(__main_gettimezone));
			htSubs.Add("__main_pai",new del1(__main_pai));
			htSubs.Add("__main_cmbunits_selectionchanged",new del2(__main_cmbunits_selectionchanged));
			// Each form gets its background color and then paints it into its own graphics
			// surface, since images are drawn there later.
			__main_frmselectsite = new CEnhancedForm (this) { name = "__main_frmselectsite"} ;
			__main_frmselectsite.Text = "Shio";
			// Colors are given as signed ARGB integers.
			__main_frmselectsite.BackColor = System.Drawing.Color.FromArgb((int)(((long)-2302756)));
			__main_frmselectsite.graphics.FillRectangle (new System.Drawing.SolidBrush (__main_frmselectsite.BackColor),0, 0,__main_frmselectsite.Width,__main_frmselectsite.Height);
			__main_frmselectsite.AddEvents();
			// Hashtable.Add throws on a repeated name, so initialize can run only once per
			// instance.
			htControls.Add ("__main_frmselectsite",__main_frmselectsite);
			__main_buttselected = new CEnhancedImageButton (this) {
			name = "__main_buttselected",
			Left = 0,
			Top = 20,
			Width = 240,
			Height = 20,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-12942144))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			imageMode = "cCenterImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("false".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			// Only the size changes; the font name and style are kept.
			__main_buttselected.Font = new System.Drawing.Font(__main_buttselected.Font.Name,(float)8,__main_buttselected.Font.Style);
			__main_buttselected.AddEvents();
			__main_frmselectsite.Controls.Add (__main_buttselected);
			htControls.Add ("__main_buttselected",__main_buttselected);
			// The table control also receives its name in the constructor.
			__main_tblsite = new CEnhancedTable (this,"__main_tblsite") {
			name = "__main_tblsite",
			Left = 0,
			Top = 40,
			Width = 240,
			Height = 230,
			Text = "",
			propColor = System.Drawing.Color.FromArgb((int)(((long)-657931))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_tblsite.Font = new System.Drawing.Font(__main_tblsite.Font.Name,(float)9,__main_tblsite.Font.Style);
			__main_tblsite.AddEvents();
			__main_frmselectsite.Controls.Add (__main_tblsite);
			htControls.Add ("__main_tblsite",__main_tblsite);
			__main_imagebutton29 = new CEnhancedImageButton (this) {
			name = "__main_imagebutton29",
			Left = 0,
			Top = 0,
			Width = 245,
			Height = 20,
			Text = "Select a Site",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-2830136))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			imageMode = "cStretchImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("false".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.black.gif")} ;
			__main_imagebutton29.Font = new System.Drawing.Font(__main_imagebutton29.Font.Name,(float)9,__main_imagebutton29.Font.Style);
			__main_imagebutton29.AddEvents();
			__main_frmselectsite.Controls.Add (__main_imagebutton29);
			htControls.Add ("__main_imagebutton29",__main_imagebutton29);
			__main_frmabout = new CEnhancedForm (this) { name = "__main_frmabout"} ;
			__main_frmabout.Text = "Shio";
			__main_frmabout.BackColor = System.Drawing.Color.FromArgb((int)(((long)-13143576)));
			__main_frmabout.graphics.FillRectangle (new System.Drawing.SolidBrush (__main_frmabout.BackColor),0, 0,__main_frmabout.Width,__main_frmabout.Height);
			__main_frmabout.AddEvents();
			htControls.Add ("__main_frmabout",__main_frmabout);
			__main_labterm = new CEnhancedLabel (this) {
			name = "__main_labterm",
			Left = 10,
			Top = 190,
			Width = 230,
			Height = 80,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-13143576))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_labterm.Font = new System.Drawing.Font(__main_labterm.Font.Name,(float)8,__main_labterm.Font.Style);
			__main_frmabout.Controls.Add (__main_labterm);
			htControls.Add ("__main_labterm",__main_labterm);
			__main_lababout = new CEnhancedLabel (this) {
			name = "__main_lababout",
			Left = 50,
			Top = 15,
			Width = 185,
			Height = 170,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-13143576))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_lababout.Font = new System.Drawing.Font(__main_lababout.Font.Name,(float)8,__main_lababout.Font.Style);
			__main_frmabout.Controls.Add (__main_lababout);
			htControls.Add ("__main_lababout",__main_lababout);
			__main_frmdetails = new CEnhancedForm (this) { name = "__main_frmdetails"} ;
			__main_frmdetails.Text = "Shio";
			__main_frmdetails.BackColor = System.Drawing.Color.FromArgb((int)(((long)-16777216)));
			__main_frmdetails.graphics.FillRectangle (new System.Drawing.SolidBrush (__main_frmdetails.BackColor),0, 0,__main_frmdetails.Width,__main_frmdetails.Height);
			__main_frmdetails.AddEvents();
			htControls.Add ("__main_frmdetails",__main_frmdetails);
			__main_labage = new CEnhancedLabel (this) {
			name = "__main_labage",
			Left = 0,
			Top = 0,
			Width = 70,
			Height = 25,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_labage.Font = new System.Drawing.Font(__main_labage.Font.Name,(float)8,__main_labage.Font.Style);
			__main_frmdetails.Controls.Add (__main_labage);
			htControls.Add ("__main_labage",__main_labage);
			__main_lstlarge = new CEnhancedListBox (this) {
			name = "__main_lstlarge",
			Left = 0,
			Top = 100,
			Width = 240,
			Height = 170,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-15438385))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_lstlarge.Font = new System.Drawing.Font(__main_lstlarge.Font.Name,(float)8,__main_lstlarge.Font.Style);
			__main_frmdetails.Controls.Add (__main_lstlarge);
			htControls.Add ("__main_lstlarge",__main_lstlarge);
			// Events are attached after the list is placed on its form.
			__main_lstlarge.AddEvents();
			__main_frmmain = new CEnhancedForm (this) { name = "__main_frmmain"} ;
			__main_frmmain.Text = "Shio";
			__main_frmmain.BackColor = System.Drawing.Color.FromArgb((int)(((long)-15438385)));
			__main_frmmain.graphics.FillRectangle (new System.Drawing.SolidBrush (__main_frmmain.BackColor),0, 0,__main_frmmain.Width,__main_frmmain.Height);
			__main_frmmain.AddEvents();
			htControls.Add ("__main_frmmain",__main_frmmain);
			// The settings panel starts hidden; __main_loadinifile shows it when no shio.ini
			// exists, and the ok button hides it again.
			__main_pansetting = new CEnhancedPanel (this) {
			name = "__main_pansetting",
			Left = 50,
			Top = 20,
			Width = 145,
			Height = 165,
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("false".ToLower(cul))} ;
			__main_pansetting.AddEvents();
			__main_frmmain.Controls.Add (__main_pansetting);
			htControls.Add ("__main_pansetting",__main_pansetting);
			__main_txtzt = new CEnhancedTextBox (this) {
			name = "__main_txtzt",
			Left = 20,
			Top = 130,
			Width = 75,
			Height = 22,
			Text = "0",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_txtzt.Font = new System.Drawing.Font(__main_txtzt.Font.Name,(float)9,__main_txtzt.Font.Style);
				// Single-line text box for the time zone, read into var__main_zt.
				__main_txtzt.multiline=bool.Parse("false".ToLower(cul));
				__main_txtzt.AddEvents();
			__main_pansetting.Controls.Add (__main_txtzt);
			htControls.Add ("__main_txtzt",__main_txtzt);
			__main_label27 = new CEnhancedLabel (this) {
			name = "__main_label27",
			Left = 100,
			Top = 130,
			Width = 45,
			Height = 20,
			Text = "Hours",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_label27.Font = new System.Drawing.Font(__main_label27.Font.Name,(float)9,__main_label27.Font.Style);
			__main_pansetting.Controls.Add (__main_label27);
			htControls.Add ("__main_label27",__main_label27);
			__main_label26 = new CEnhancedLabel (this) {
			name = "__main_label26",
			Left = 20,
			Top = 110,
			Width = 115,
			Height = 20,
			Text = "Time Zone + DST",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_label26.Font = new System.Drawing.Font(__main_label26.Font.Name,(float)9,__main_label26.Font.Style);
			__main_pansetting.Controls.Add (__main_label26);
			htControls.Add ("__main_label26",__main_label26);
			__main_label25 = new CEnhancedLabel (this) {
			name = "__main_label25",
			Left = 20,
			Top = 30,
			Width = 110,
			Height = 20,
			Text = "Forecast Interval",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_label25.Font = new System.Drawing.Font(__main_label25.Font.Name,(float)9,__main_label25.Font.Style);
			__main_pansetting.Controls.Add (__main_label25);
			htControls.Add ("__main_label25",__main_label25);
			__main_label24 = new CEnhancedLabel (this) {
			name = "__main_label24",
			Left = 100,
			Top = 80,
			Width = 45,
			Height = 20,
			Text = "Units",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_label24.Font = new System.Drawing.Font(__main_label24.Font.Name,(float)9,__main_label24.Font.Style);
			__main_pansetting.Controls.Add (__main_label24);
			htControls.Add ("__main_label24",__main_label24);
			__main_cmbunits = new CEnhancedCombo (this) {
			name = "__main_cmbunits",
			Left = 20,
			Top = 80,
			Width = 75,
			Height = 22,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_cmbunits.Font = new System.Drawing.Font(__main_cmbunits.Font.Name,(float)9,__main_cmbunits.Font.Style);
				// Item order fixes the index meaning: 0 is English (feet) and 1 is Metric
				// (meters), and this index is what shio.ini stores.
				__main_cmbunits.Items.Add("English");
				__main_cmbunits.Items.Add("Metric");
			__main_pansetting.Controls.Add (__main_cmbunits);
			htControls.Add ("__main_cmbunits",__main_cmbunits);
			__main_cmbunits.AddEvents();
			__main_buttpanel = new CEnhancedImageButton (this) {
			name = "__main_buttpanel",
			Left = 120,
			Top = 0,
			Width = 25,
			Height = 20,
			Text = "ok",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-2830136))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			imageMode = "cStretchImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.black.gif")} ;
			__main_buttpanel.Font = new System.Drawing.Font(__main_buttpanel.Font.Name,(float)9,__main_buttpanel.Font.Style);
			__main_buttpanel.AddEvents();
			__main_pansetting.Controls.Add (__main_buttpanel);
			htControls.Add ("__main_buttpanel",__main_buttpanel);
			__main_imagebutton35 = new CEnhancedImageButton (this) {
			name = "__main_imagebutton35",
			Left = 0,
			Top = 0,
			Width = 120,
			Height = 20,
			Text = "Setting",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-2830136))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			imageMode = "cStretchImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("false".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.black.gif")} ;
			__main_imagebutton35.Font = new System.Drawing.Font(__main_imagebutton35.Font.Name,(float)9,__main_imagebutton35.Font.Style);
			__main_imagebutton35.AddEvents();
			__main_pansetting.Controls.Add (__main_imagebutton35);
			htControls.Add ("__main_imagebutton35",__main_imagebutton35);
			__main_label22 = new CEnhancedLabel (this) {
			name = "__main_label22",
			Left = 100,
			Top = 50,
			Width = 45,
			Height = 20,
			Text = "Days",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_label22.Font = new System.Drawing.Font(__main_label22.Font.Name,(float)9,__main_label22.Font.Style);
			__main_pansetting.Controls.Add (__main_label22);
			htControls.Add ("__main_label22",__main_label22);
			__main_numglen = new CEnhancedNumUpDown (this) {
			name = "__main_numglen",
			Left = 20,
			Top = 50,
			Width = 75} ;
				// Days range up to 21, with a start value of 3; App_Start sets the minimum to 1,
				// so the graph width ranges from 240 to 5040 pixels.
				__main_numglen.Maximum=21;
				__main_numglen.Value=3;
			__main_numglen.BackColor = System.Drawing.Color.FromArgb((int)(((long)-1)));
			__main_numglen.Enabled = bool.Parse("true".ToLower(cul));
			__main_numglen.Visible = bool.Parse("true".ToLower(cul));
			__main_numglen.AddEvents();
			__main_pansetting.Controls.Add (__main_numglen);
			htControls.Add ("__main_numglen",__main_numglen);
			__main_buttnext = new CEnhancedImageButton (this) {
			name = "__main_buttnext",
			Left = 40,
			Top = 248,
			Width = 20,
			Height = 20,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-8388608))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-5709061))),
			imageMode = "cCenterImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.next.gif")} ;
			__main_buttnext.Font = new System.Drawing.Font(__main_buttnext.Font.Name,(float)8,__main_buttnext.Font.Style);
			__main_buttnext.AddEvents();
			__main_frmmain.Controls.Add (__main_buttnext);
			htControls.Add ("__main_buttnext",__main_buttnext);
			__main_buttprev = new CEnhancedImageButton (this) {
			name = "__main_buttprev",
			Left = 20,
			Top = 248,
			Width = 20,
			Height = 20,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-8388608))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-5709061))),
			imageMode = "cCenterImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.prev.gif")} ;
			__main_buttprev.Font = new System.Drawing.Font(__main_buttprev.Font.Name,(float)8,__main_buttprev.Font.Style);
			__main_buttprev.AddEvents();
			__main_frmmain.Controls.Add (__main_buttprev);
			htControls.Add ("__main_buttprev",__main_buttprev);
			// Starts empty; App_Start appends the 30 phase images.
			__main_ilphase = new ArrayList (  ) { };
			htControls.Add ("__main_ilphase",__main_ilphase);
			__main_buttud = new CEnhancedImageButton (this) {
			name = "__main_buttud",
			Left = 220,
			Top = 248,
			Width = 20,
			Height = 20,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-8388608))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-32640))),
			imageMode = "cStretchImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.expand.gif")} ;
			__main_buttud.Font = new System.Drawing.Font(__main_buttud.Font.Name,(float)8,__main_buttud.Font.Style);
			__main_buttud.AddEvents();
			__main_frmmain.Controls.Add (__main_buttud);
			htControls.Add ("__main_buttud",__main_buttud);
			// Starts at the current date and time; the chosen date is read as ticks when a
			// download starts.
			__main_calendar = new CEnhancedDateTime (this) {
			name = "__main_calendar",
			Left = 60,
			Top = 246,
			Width = 86,
			Height = 22,
			dateFormat = "dd/mm/yyyy",
			Value = DateTime.Now,
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-7357203))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_calendar.Font = new System.Drawing.Font(__main_calendar.Font.Name,(float)9,__main_calendar.Font.Style);
			__main_calendar.AddEvents();
			__main_frmmain.Controls.Add (__main_calendar);
			htControls.Add ("__main_calendar",__main_calendar);
			__main_imgbuttconnect = new CEnhancedImageButton (this) {
			name = "__main_imgbuttconnect",
			Left = 145,
			Top = 248,
			Width = 76,
			Height = 20,
			Text = "get",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-8388608))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			imageMode = "cStretchImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.black.gif")} ;
			__main_imgbuttconnect.Font = new System.Drawing.Font(__main_imgbuttconnect.Font.Name,(float)8,__main_imgbuttconnect.Font.Style);
			__main_imgbuttconnect.AddEvents();
			__main_frmmain.Controls.Add (__main_imgbuttconnect);
			htControls.Add ("__main_imgbuttconnect",__main_imgbuttconnect);
			__main_butttoday = new CEnhancedImageButton (this) {
			name = "__main_butttoday",
			Left = 0,
			Top = 248,
			Width = 20,
			Height = 20,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-8388608))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-5709061))),
			imageMode = "cCenterImage",
			Transparent = bool.Parse("false".ToLower(cul)),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul)),
			MyBitmap = Other.GetBitmapFromResource("b4p.stop.gif")} ;
			__main_butttoday.Font = new System.Drawing.Font(__main_butttoday.Font.Name,(float)8,__main_butttoday.Font.Style);
			__main_butttoday.AddEvents();
			__main_frmmain.Controls.Add (__main_butttoday);
			htControls.Add ("__main_butttoday",__main_butttoday);
			// A text box serves as the ticker; App_Start sets its height for each platform.
			__main_labban = new CEnhancedTextBox (this) {
			name = "__main_labban",
			Left = 0,
			Top = 0,
			Width = 240,
			Height = 20,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-16777216))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_labban.Font = new System.Drawing.Font(__main_labban.Font.Name,(float)8,__main_labban.Font.Style);
				__main_labban.multiline=bool.Parse("false".ToLower(cul));
				__main_labban.AddEvents();
			__main_frmmain.Controls.Add (__main_labban);
			htControls.Add ("__main_labban",__main_labban);
			__main_timerbanner = new CEnhancedTimer (this) { name = "__main_timerbanner"} ;
			__main_timerbanner.Enabled = bool.Parse("false".ToLower(cul));
			// At 100 ms, the banner moves about ten characters per second.
			__main_timerbanner.Interval = 100;
			__main_timerbanner.AddEvents();
			htControls.Add ("__main_timerbanner",__main_timerbanner);
			__main_timerreg = new CEnhancedTimer (this) { name = "__main_timerreg"} ;
			__main_timerreg.Enabled = bool.Parse("false".ToLower(cul));
			// Created disabled with a one-minute interval, and no sub is registered for it in
			// htSubs.
			__main_timerreg.Interval = 60000;
			__main_timerreg.AddEvents();
			htControls.Add ("__main_timerreg",__main_timerreg);
			__main_lstsmall = new CEnhancedListBox (this) {
			name = "__main_lstsmall",
			Left = 0,
			Top = 180,
			Width = 241,
			Height = 70,
			Text = "",
			BackColor = System.Drawing.Color.FromArgb((int)(((long)-15438385))),
			ForeColor = System.Drawing.Color.FromArgb((int)(((long)-1))),
			Enabled = bool.Parse("true".ToLower(cul)),
			Visible = bool.Parse("true".ToLower(cul))} ;
			__main_lstsmall.Font = new System.Drawing.Font(__main_lstsmall.Font.Name,(float)8,__main_lstsmall.Font.Style);
			__main_frmmain.Controls.Add (__main_lstsmall);
			htControls.Add ("__main_lstsmall",__main_lstsmall);
			__main_lstsmall.AddEvents();
			// Menus name their parent with AddToObject: mnufile and mnudata attach to the main
			// form, and the other items attach under one of those two.
			__main_mnufile = new CEnhancedMenu (this) {
			name = "__main_mnufile",
			Text = "Program",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnufile.AddToObject ("__main_frmmain");
			__main_mnufile.AddEvents();
			htControls.Add ("__main_mnufile",__main_mnufile);
			__main_mnuabout = new CEnhancedMenu (this) {
			name = "__main_mnuabout",
			Text = "&About",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnuabout.AddToObject ("__main_mnufile");
			__main_mnuabout.AddEvents();
			htControls.Add ("__main_mnuabout",__main_mnuabout);
			__main_mnuregister = new CEnhancedMenu (this) {
			name = "__main_mnuregister",
			Text = "&Registration",
			Enabled = bool.Parse("false".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnuregister.AddToObject ("__main_mnufile");
			__main_mnuregister.AddEvents();
			htControls.Add ("__main_mnuregister",__main_mnuregister);
			// An item whose text is "-" is shown as a separator line.
			__main_mnusep1 = new CEnhancedMenu (this) {
			name = "__main_mnusep1",
			Text = "-",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnusep1.AddToObject ("__main_mnufile");
			__main_mnusep1.AddEvents();
			htControls.Add ("__main_mnusep1",__main_mnusep1);
			__main_mnusetting = new CEnhancedMenu (this) {
			name = "__main_mnusetting",
			Text = "&Setting",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnusetting.AddToObject ("__main_mnufile");
			__main_mnusetting.AddEvents();
			htControls.Add ("__main_mnusetting",__main_mnusetting);
			__main_mnuticker = new CEnhancedMenu (this) {
			name = "__main_mnuticker",
			Text = "Show &Ticker",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnuticker.AddToObject ("__main_mnufile");
			__main_mnuticker.AddEvents();
			htControls.Add ("__main_mnuticker",__main_mnuticker);
			__main_mnusep2 = new CEnhancedMenu (this) {
			name = "__main_mnusep2",
			Text = "-",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnusep2.AddToObject ("__main_mnufile");
			__main_mnusep2.AddEvents();
			htControls.Add ("__main_mnusep2",__main_mnusep2);
			__main_mnubacklight = new CEnhancedMenu (this) {
			name = "__main_mnubacklight",
			Text = "Force &Backlight ON",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnubacklight.AddToObject ("__main_mnufile");
			__main_mnubacklight.AddEvents();
			htControls.Add ("__main_mnubacklight",__main_mnubacklight);
			__main_mnuminimize = new CEnhancedMenu (this) {
			name = "__main_mnuminimize",
			Text = "&Minimize",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnuminimize.AddToObject ("__main_mnufile");
			__main_mnuminimize.AddEvents();
			htControls.Add ("__main_mnuminimize",__main_mnuminimize);
			__main_mnusep3 = new CEnhancedMenu (this) {
			name = "__main_mnusep3",
			Text = "-",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnusep3.AddToObject ("__main_mnufile");
			__main_mnusep3.AddEvents();
			htControls.Add ("__main_mnusep3",__main_mnusep3);
			__main_mnuexit = new CEnhancedMenu (this) {
			name = "__main_mnuexit",
			Text = "E&xit",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnuexit.AddToObject ("__main_mnufile");
			__main_mnuexit.AddEvents();
			htControls.Add ("__main_mnuexit",__main_mnuexit);
			__main_mnudata = new CEnhancedMenu (this) {
			name = "__main_mnudata",
			Text = "Data",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnudata.AddToObject ("__main_frmmain");
			__main_mnudata.AddEvents();
			htControls.Add ("__main_mnudata",__main_mnudata);
			__main_mnunewsite = new CEnhancedMenu (this) {
			name = "__main_mnunewsite",
			Text = "Select a &Site",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnunewsite.AddToObject ("__main_mnudata");
			__main_mnunewsite.AddEvents();
			htControls.Add ("__main_mnunewsite",__main_mnunewsite);
			__main_mnusep4 = new CEnhancedMenu (this) {
			name = "__main_mnusep4",
			Text = "-",
			Enabled = bool.Parse("true".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnusep4.AddToObject ("__main_mnudata");
			__main_mnusep4.AddEvents();
			htControls.Add ("__main_mnusep4",__main_mnusep4);
			// Disabled until a download succeeds or __main_loadinifile finds shio.ini, because
			// until then there are no coordinates to show.
			__main_mnushowgoogle = new CEnhancedMenu (this) {
			name = "__main_mnushowgoogle",
			Text = "Show in &Google Maps",
			Enabled = bool.Parse("false".ToLower(cul)),
			Checked = bool.Parse("false".ToLower(cul))} ;
			__main_mnushowgoogle.AddToObject ("__main_mnudata");
			__main_mnushowgoogle.AddEvents();
			htControls.Add ("__main_mnushowgoogle",__main_mnushowgoogle);
		}
		// delegates
		public delegate string del0();
		/// <summary>
		/// Every handler returns a string ("" for subs), so all four delegate types return string.
		/// </summary>
		public delegate string del1(string a);
		public delegate string del2(string a,string b);
		public delegate string del3(string a,string b,string c);
	}

}
