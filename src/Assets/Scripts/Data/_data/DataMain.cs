/*
 * Groups the beggar, alba, wealth and item sections and forwards each lifecycle call to them in
 * that fixed order. It also stores the cartoon unlock flags, the intro flag and the kids' position
 * itself. Load finds the kids through a scene path lookup, while Save reads them through
 * UIMgr.Instance.sceneMain.kids.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class DataMain : BaseData
{

	public bool introActive = false;

	
	public DataBeggar dataBeggar = new DataBeggar();
	public DataAlba dataAlba = new DataAlba();
	public DataWealth dataWealth = new DataWealth();
	public DataItem dataItem = new DataItem();

	public readonly int MENU_NUM = 5; //beggar/alba/wealth/casino/item

    public override void Assign ()
	{
		dataBeggar.Assign ();
		dataAlba.Assign ();
		dataWealth.Assign ();
		dataItem.Assign ();
	}

	public override void Init ()
	{
		dataBeggar.Init ();
		dataAlba.Init ();
		dataWealth.Init ();
		dataItem.Init ();
	}

	public override void Load ()
	{
		//load
		dataBeggar.Load ();
		dataAlba.Load ();
		dataWealth.Load ();
		dataItem.Load ();

		//load Cartoon (main:0)
		for (int i = 0; i < CartoonMgr.Instance.isUnlockCartoonArr.Length; i++)
		{
			for (int j = 0; j < CartoonMgr.Instance.isUnlockCartoonArr[i].Length; j++)
			{
				// Keys join both indices, for example isUnlockCartoon1_2. CartoonMgr's array shape
				// decides which keys are read and written, so changing its lengths changes the key
				// set.
				CartoonMgr.Instance.isUnlockCartoonArr[i][j] = LoadBool("isUnlockCartoon" + i + "_" + j,false);
			}
		}
		introActive = LoadBool("introActive",false);

		// With nothing saved, the kids start at (0, 267.5).
		UIMgr.Instance.transform.FindChild("sceneMain").FindChild("gameScreenParent").FindChild("kids").GetComponent<Kids>().currentPosition.x = LoadFloat("kidsPosX",0f);
		UIMgr.Instance.transform.FindChild("sceneMain").FindChild("gameScreenParent").FindChild("kids").GetComponent<Kids>().currentPosition.y = LoadFloat("kidsPosY",267.5f);
	}

	public override void Save ()
	{
		//save
		dataBeggar.Save ();
		dataAlba.Save ();
		dataWealth.Save ();
		dataItem.Save ();

		//save Cartoon (main:0)
		for (int i = 0; i < CartoonMgr.Instance.isUnlockCartoonArr.Length; i++)
		{
			for (int j = 0; j < CartoonMgr.Instance.isUnlockCartoonArr[i].Length; j++)
			{
				SaveBool("isUnlockCartoon" + i + "_" + j, CartoonMgr.Instance.isUnlockCartoonArr[i][j]);
			}
		}
		SaveBool("introActive",introActive);

		SaveFloat("kidsPosX",UIMgr.Instance.sceneMain.kids.currentPosition.x);
		SaveFloat("kidsPosY",UIMgr.Instance.sceneMain.kids.currentPosition.y);
	}
}
