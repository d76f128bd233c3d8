/*
 * Stores the two sound toggles and, on every save, the current time. Load turns that saved time
 * into the seconds elapsed since then, which GetRemainValue returns.
 */
using UnityEngine;
using System;
using System.Globalization;

public class DataOption : BaseData
{
	public bool bgSoundOn = true;
	public bool effectSoundOn = true;

	public DateTime endTime;
	public TimeSpan remainTime;
	public double remainTimeValue;

	public override void Assign ()
	{
	}

	public override void Init ()
	{
			
	}

	public override void Load ()
	{
		bgSoundOn = LoadBool ("bgSoundOn", bgSoundOn);
		effectSoundOn = LoadBool ("effectSoundOn", effectSoundOn);

		endTime = DateTime.Parse(LoadString("endTime",DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		// Seconds since the last Save. With no saved time it is about zero; a save made one hour
		// ago gives roughly 3600.
		remainTime = TimeSpan.FromSeconds((DateTime.Now - endTime).TotalSeconds);
		remainTimeValue = remainTime.TotalSeconds;
	}

	public override void Save ()
	{
		SaveBool ("bgSoundOn", bgSoundOn);
		SaveBool ("effectSoundOn", effectSoundOn);

		SaveString("endTime",DateTime.Now.ToString(CultureInfo.InvariantCulture));
	}

	public double GetRemainValue()
	{
		return remainTimeValue;
	}
}
