// Stand-in for the generated code's control runtime (namespace Dbasic.EnhancedControls), written
// from its callers in src/b4p.cs on Windows Forms. A control named "__main_x" raises the sub
// "__main_x_<event>" registered in b4p.htSubs, when there is one; AddEvents() connects them.
namespace Dbasic.EnhancedControls {
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;

	internal static class Subs {
		public static void Raise(b4p app, string name, string eventName, params string[] args) {
			Delegate sub = app.htSubs[name + "_" + eventName] as Delegate;
			if (sub != null) sub.DynamicInvoke(args);
		}
		// selectionchanged(index, value) of a list, not when the selection becomes empty.
		public static void RaiseSelection(b4p app, string name, int index, object item) {
			if (index >= 0) Raise(app, name, "selectionchanged", index.ToString(b4p.cul), item.ToString());
		}
	}

	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}

	public class CEnhancedObject {
		// Each library object (registry, web request, notify icon...) with its name.
		public Hashtable htShemotAzamim = new Hashtable();
		private b4p app;
		public CEnhancedObject(b4p app) {
			this.app = app;
		}
		// The handler wired to a library object's Click: raises "<name>_click".
		public void MetapelEruim(object sender, EventArgs e) {
			Subs.Raise(app, (string)htShemotAzamim[sender], "click");
		}
		public void AddRunTimeEvent(object obj, string name, string eventName, string subName) {
			EventInfo info = obj.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			info.AddEventHandler(obj, new EventHandler((s, e) => ((Delegate)app.htSubs[subName]).DynamicInvoke()));
		}
	}

	// A form with a picture layer, a bitmap of the layout's extent painted behind its controls.
	public class CEnhancedForm : Form {
		public string name;
		public bool cancelClose;
		public Graphics graphics;
		private Bitmap picture = new Bitmap(240, 268);
		private b4p app;
		public CEnhancedForm(b4p app) {
			this.app = app;
			ClientSize = picture.Size;
			graphics = Graphics.FromImage(picture);
		}
		public void AddEvents() {
			FormClosing += (s, e) => {
				if (app.quitFlag) return;
				Subs.Raise(app, name, "close");
				if (cancelClose) {
					cancelClose = false;
					e.Cancel = true;
				} else if (this != app.mainForm) {
					// Only hidden, so that show() opens it again.
					e.Cancel = true;
					Hide();
				}
			};
			FormClosed += (s, e) => {
				if (this == app.mainForm) app.CloseProgram();
			};
		}
		public void drawImage(Graphics g, Image img, int x, int y) {
			drawImage(g, img, x, y, img.Width, img.Height);
		}
		public void drawImage(Graphics g, Image img, int x, int y, int width, int height) {
			g.DrawImage(img, x, y, width, height);
			Invalidate();
		}
		public void show() {
			if (app.mainForm == null) app.mainForm = this;
			app.shownForm = this;
			Show();
			BringToFront();
		}
		protected override void OnPaintBackground(PaintEventArgs e) {
			base.OnPaintBackground(e);
			e.Graphics.DrawImage(picture, 0, 0, picture.Width, picture.Height);
		}
	}

	// A clickable picture with a caption centred on top.
	public class CEnhancedImageButton : Button {
		public string name;
		public string imageMode;
		public bool Transparent;
		public Image MyBitmap;
		private b4p app;
		public CEnhancedImageButton(b4p app) {
			this.app = app;
		}
		public void AddEvents() {
			Click += (s, e) => Subs.Raise(app, name, "click");
		}
		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.Clear(BackColor);
			if (MyBitmap != null) {
				Rectangle area = ClientRectangle;
				if (imageMode != "cStretchImage")
					area = new Rectangle((Width - MyBitmap.Width) / 2, (Height - MyBitmap.Height) / 2, MyBitmap.Width, MyBitmap.Height);
				ImageAttributes attributes = new ImageAttributes();
				if (Transparent) attributes.SetColorKey(app.transColor, app.transColor);
				e.Graphics.DrawImage(MyBitmap, area, 0, 0, MyBitmap.Width, MyBitmap.Height, GraphicsUnit.Pixel, attributes);
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	public class CEnhancedTable : DataGrid {
		public string name;
		public DataTable dataTable;
		private b4p app;
		public CEnhancedTable(b4p app, string name) {
			this.app = app;
			this.name = name;
		}
		// The cells' background colour.
		public Color propColor {
			get { return BackColor; }
			set { BackColor = value; AlternatingBackColor = value; }
		}
		public void AddEvents() {
			CurrentCellChanged += (s, e) => Subs.Raise(app, name, "selectionchanged",
				TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber].MappingName, CurrentCell.RowNumber.ToString(b4p.cul));
		}
		public void LoadCSV(string file, char separator, bool hasHeader, bool addColumns) {
			string[] lines = File.ReadAllLines(Path.Combine(app.b4pdir, file));
			if (dataTable == null) dataTable = new DataTable(name);
			if (addColumns) {
				string[] header = lines[0].Split(separator);
				for (int i = 0; i < header.Length; i++)
					dataTable.Columns.Add(hasHeader ? header[i] : "Column" + (i + 1));
			}
			for (int i = hasHeader ? 1 : 0; i < lines.Length; i++)
				if (lines[i] != "") dataTable.Rows.Add(lines[i].Split(separator));
			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = dataTable.TableName;
			style.BackColor = propColor;
			style.AlternatingBackColor = propColor;
			foreach (DataColumn column in dataTable.Columns) {
				DataGridTextBoxColumn columnStyle = new DataGridTextBoxColumn();
				columnStyle.MappingName = column.ColumnName;
				columnStyle.HeaderText = column.ColumnName;
				style.GridColumnStyles.Add(columnStyle);
			}
			TableStyles.Clear();
			TableStyles.Add(style);
			DataSource = dataTable;
		}
		// The value at that row of the rows as shown, which follow dataTable.DefaultView.Sort.
		public object GetCell(string colname, int row, bool shown) {
			return dataTable.DefaultView[row][colname];
		}
	}

	public class CEnhancedListBox : ListBox {
		public string name;
		private b4p app;
		public CEnhancedListBox(b4p app) {
			this.app = app;
		}
		public void AddEvents() {
			SelectedIndexChanged += (s, e) => Subs.RaiseSelection(app, name, SelectedIndex, SelectedItem);
		}
	}

	public class CEnhancedCombo : ComboBox {
		public string name;
		private b4p app;
		public CEnhancedCombo(b4p app) {
			this.app = app;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}
		public void AddEvents() {
			SelectedIndexChanged += (s, e) => Subs.RaiseSelection(app, name, SelectedIndex, SelectedItem);
		}
	}

	public class CEnhancedDateTime : DateTimePicker {
		public string name;
		private b4p app;
		public CEnhancedDateTime(b4p app) {
			this.app = app;
		}
		// m is the month, as the program itself reads such a format.
		public string dateFormat {
			set {
				Format = DateTimePickerFormat.Custom;
				CustomFormat = value.ToLower(b4p.cul).Replace("m", "M");
			}
		}
		public void AddEvents() {
			ValueChanged += (s, e) => Subs.Raise(app, name, "valuechanged");
		}
	}

	public class CEnhancedTimer : System.Windows.Forms.Timer {
		public string name;
		private b4p app;
		public CEnhancedTimer(b4p app) {
			this.app = app;
		}
		public void AddEvents() {
			Tick += (s, e) => Subs.Raise(app, name, "tick");
		}
	}

	public class CEnhancedMenu : MenuItem {
		public string name;
		private b4p app;
		public CEnhancedMenu(b4p app) {
			this.app = app;
		}
		// The parent is a form, whose menu bar takes the item, or a menu, which takes it as a sub-item.
		public void AddToObject(string parentName) {
			CEnhancedForm form = app.htControls[parentName] as CEnhancedForm;
			if (form == null) {
				((MenuItem)app.htControls[parentName]).MenuItems.Add(this);
				return;
			}
			if (form.Menu == null) form.Menu = new MainMenu();
			form.Menu.MenuItems.Add(this);
			// The menu bar sits above the layout's extent.
			form.ClientSize = new Size(240, 268);
		}
		public void AddEvents() {
			Click += (s, e) => Subs.Raise(app, name, "click");
		}
	}

	public class CEnhancedLabel : Label {
		public string name;
		public CEnhancedLabel(b4p app) {
		}
		// Draws a last line that fits only in part too, as Windows does, where Mono's label leaves it out.
		protected override void OnPaint(PaintEventArgs e) {
			using (SolidBrush brush = new SolidBrush(ForeColor))
				e.Graphics.DrawString(Text, Font, brush, ClientRectangle);
		}
	}

	public class CEnhancedPanel : Panel {
		public string name;
		public CEnhancedPanel(b4p app) {
		}
		public void AddEvents() {
		}
	}

	public class CEnhancedNumUpDown : NumericUpDown {
		public string name;
		public CEnhancedNumUpDown(b4p app) {
		}
		public void AddEvents() {
		}
	}

	public class CEnhancedTextBox : TextBox {
		public string name;
		public CEnhancedTextBox(b4p app) {
		}
		public bool multiline {
			set { Multiline = value; }
		}
		public void AddEvents() {
		}
	}
}
