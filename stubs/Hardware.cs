// A plain stand-in for the handheld device's Hardware library: the device is not here. Garbage
// collection and the runtime's version are real; the backlight and the Today screen do not exist,
// so their calls do nothing.
using System;

public class Hardware {
	public void GCCollect() {
		GC.Collect();
	}
	public string NetVersion {
		get { return Environment.Version.ToString(); }
	}
	public void BackLightOn() {
	}
	public void BackLightNormal() {
	}
	public void ShowTodayScreen() {
	}
}
