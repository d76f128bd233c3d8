/*
 * Holds the town calendar, two capped counters and per-menu lock and done flags, and owns five
 * menu data sections. Each lifecycle call handles the town's own state first. It then forwards to
 * the donate, lottery, house, bank and sleep sections in that order. AssignTown must run before
 * LoadTown or SaveTown, since both loop over the arrays it creates.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class DataTown : BaseData
{
	public ObscuredInt townTotalDay;
	public ObscuredInt townCurrentDay;
	public ObscuredInt townCurrentTime;

	public ObscuredInt cafeRepeatNum;
	public ObscuredInt martialGymAttendNum;

    //this values are same with game elements' sequence in each town map
    public bool[] isMenuLockArr;
	public bool[] isMenuDoneArr;

    //set all menu's quantity
    public readonly int MENU_NUM = 15;
    
	/// <summary>
	/// Count of leading menus that LoadTown forces unlocked, whatever was saved.
	/// </summary>
	private readonly int FIRST_LOCK_NUM = 9;

	//Menu
    public DataDonate dataDonate = new DataDonate();
	public DataTodayLottery dataTodayLottery = new DataTodayLottery();
	public DataHouse dataHouse = new DataHouse();
    public DataBank dataBank = new DataBank();
    public DataSleep dataSleep = new DataSleep();
    
	public override void Assign ()
	{
        AssignTown();
		dataDonate.Assign ();
		dataTodayLottery.Assign ();
		dataHouse.Assign ();
        dataBank.Assign();
        dataSleep.Assign();
    }

	public override void Init ()
	{
        dataDonate.Init ();
		dataTodayLottery.Init ();
		dataHouse.Init ();
        dataBank.Init ();
        dataSleep.Init ();
   }

	public override void Load ()
	{
		LoadTown (); 
		dataDonate.Load ();
		dataTodayLottery.Load ();
		dataHouse.Load ();
        dataBank.Load ();
        dataSleep.Load ();
    }

	public override void Save ()
	{
		SaveTown ();
        dataDonate.Save ();
		dataTodayLottery.Save ();
		dataHouse.Save ();
        dataBank.Save ();
        dataSleep.Save ();
    }

    //custom *
    private void AssignTown()
    {
        isMenuLockArr = new bool[MENU_NUM];
        isMenuDoneArr = new bool[MENU_NUM];
    }

    private void LoadTown()
    {
        //set townDay
        townTotalDay = LoadInt("townTotalDay", 1);
        townCurrentDay = LoadInt("townCurrentDay", 0);
        townCurrentTime = LoadInt("townCurrentTime", 8);
        //set cafeRepeat
        cafeRepeatNum = LoadInt("cafeRepeatNum", 0);
        martialGymAttendNum = LoadInt("martialGymAttendNum", 0);

        // Loaded counters are clamped to at most 10. A stored 14 becomes 10 and is written back as
        // 10 by the next save.
        if (cafeRepeatNum > 10)
			cafeRepeatNum = 10;
		if(martialGymAttendNum > 10)
			martialGymAttendNum = 10;


		for (int i = 0; i < isMenuLockArr.Length; i++)
		{
			// Menus with no saved flag default to locked.
			isMenuLockArr [i] = LoadBool ("isMenuLockArr" + i, true);
		}

		// Runs after the saved flags are read, so indices 0 to 8 end up unlocked even if they were
		// stored as locked.
		for (int i = 0; i < FIRST_LOCK_NUM; i++)
		{
			isMenuLockArr[i] = false;
		}

		for (int i = 0; i < isMenuDoneArr.Length; i++)
		{
			// With no saved flag, a menu starts as not done.
			isMenuDoneArr[i] = LoadBool("isMenuDoneArr" + i, false);
		}
    }

    private void SaveTown()
    {
        //set townDay
        SaveInt("townTotalDay", townTotalDay);
        SaveInt("townCurrentDay", townCurrentDay);
        SaveInt("townCurrentTime", townCurrentTime);
        SaveInt("cafeRepeatNum", cafeRepeatNum);
        SaveInt("martialGymAttendNum", martialGymAttendNum);
		for (int i = 0; i < isMenuLockArr.Length; i++)
		{
			SaveBool("isMenuLockArr" + i,isMenuLockArr[i]);
		}
		for (int i = 0; i < isMenuDoneArr.Length; i++)
		{
			SaveBool("isMenuDoneArr" + i, isMenuDoneArr[i]);
		}
    }
}
