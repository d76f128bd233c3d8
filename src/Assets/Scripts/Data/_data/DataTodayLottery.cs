/// <summary>
/// Persists whether today's lottery is sold out; the default is false.
/// </summary>
public class DataTodayLottery : BaseData
{
	public bool isSoldOut;

	public override void Load ()
	{
		isSoldOut = LoadBool ("isSoldOut", false);
	}

	public override void Save ()
	{
		SaveBool ("isSoldOut", isSoldOut);
	}
}
