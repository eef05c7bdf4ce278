// A plain stand-in for the handheld device's Hardware library: the device is not here. Garbage
// collection and the runtime's version are real; the backlight only keeps the state it was given,
// and the Today screen does not exist, so ShowTodayScreen does nothing.
using System;

public class Hardware {
	private bool backLightOn;
	public void GCCollect() {
		GC.Collect();
	}
	public string NetVersion {
		get { return Environment.Version.ToString(); }
	}
	public void BackLightOn() {
		backLightOn = true;
	}
	public void BackLightNormal() {
		backLightOn = false;
	}
	public void ShowTodayScreen() {
	}
}
