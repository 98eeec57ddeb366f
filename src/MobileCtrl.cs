/*
 * Holds one lazily made instance that reports the device's unique identifier and model from
 * SystemInfo.
 */
using UnityEngine;

public class MobileCtrl {

	private static MobileCtrl instance;

	public static MobileCtrl ShareInstance()
	{
		if (instance == null)
		{
			instance = new MobileCtrl ();
		}
		return instance;
	}

	public string GetDevicesIMEI()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public string GetDevicesInfo()
	{
		return SystemInfo.deviceModel;
	}
}
