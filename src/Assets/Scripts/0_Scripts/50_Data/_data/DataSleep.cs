using System;

public class DataSleep : BaseData
{
	public bool isSleep;
	public DateTime startSleepTime;

	public override void Load ()
	{
		isSleep = LoadBool ("isSleep", false);
		startSleepTime = DateTime.Parse (LoadString ("startSleepTime", DateTime.Now.ToString ()));
	}

	public override void Save ()
	{
		SaveBool ("isSleep", isSleep);
		SaveString ("startSleepTime", startSleepTime.ToString ());
	}
}
