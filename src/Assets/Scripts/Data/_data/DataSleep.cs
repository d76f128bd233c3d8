/*
 * Persists the sleep flag and the time sleep began.
 */
using System;
using System.Globalization;

public class DataSleep : BaseData
{
	public bool isSleep;
	public DateTime startSleepTime;

	public override void Load ()
	{
		isSleep = LoadBool ("isSleep", false);
		// A missing key yields the current time, and the invariant culture keeps the saved text
		// parseable under any device locale.
		startSleepTime = DateTime.Parse (LoadString ("startSleepTime", DateTime.Now.ToString (CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
	}

	public override void Save ()
	{
		SaveBool ("isSleep", isSleep);
		SaveString ("startSleepTime", startSleepTime.ToString (CultureInfo.InvariantCulture));
	}
}
