// Stand-in for the NotifyIconNS library, written from its callers in src/b4p.cs: a tray icon on
// Windows Forms' NotifyIcon whose Click names this object as its sender.
namespace NotifyIconNS {
	using System;
	using System.Drawing;

	public class NotifyIcon {
		public event EventHandler Click;
		private System.Windows.Forms.NotifyIcon icon = new System.Windows.Forms.NotifyIcon();
		public NotifyIcon() {
			icon.Icon = SystemIcons.Application;
			icon.Click += (s, e) => {
				if (Click != null) Click(this, e);
			};
		}
		// Shows the icon in the tray.
		public void Add() {
			icon.Visible = true;
		}
	}
}
