/*
 * Holds the bank state: the Bank components under the town bank menu, the total deposit, the
 * accumulated interest and a visit count. It reads and writes these values through BaseData's
 * helpers. Assign must run before Load, because Load writes into the Bank components that Assign
 * collects. AddInterest is driven once per second.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DataBank : BaseData
{
	GameObject bankMenu;
	public Bank[] BankArr;
	public readonly int BANK_MAX_NUM = 5;

	public ObscuredDouble totalDeposit;
	public ObscuredDouble interestRate; // 쌓인 이자 금액
	public ObscuredInt enterBankCount;

	// 1초마다 저축액에 붙는 이자 비율.
	public const double INTEREST_PER_SECOND = 0.00001;

	public override void Assign ()
	{
		bankMenu = UIMgr.Instance.transform.FindChild ("sceneTown").FindChild ("menuParent").GetChild ((int)eTOWN_MENU.bank).gameObject;
		BankArr = new Bank[BANK_MAX_NUM];
		for (int i = 0; i < BANK_MAX_NUM; i++)
		{
			// The first BANK_MAX_NUM children of the bank menu must each carry a Bank component,
			// in slot order.
			BankArr[i] = bankMenu.transform.GetChild (i).GetComponent<Bank> ();
		}
	}

	public override void Init ()
	{
		for (int i = 0; i < BANK_MAX_NUM; i++)
		{
			BankArr [i].Init (i);
		}
	}

	// GameMgr.Execute 에서 1초마다 부른다.
	public void AddInterest ()
	{
		// Example: a total deposit of 1,000,000 adds 10 to interestRate every second.
		interestRate += totalDeposit * INTEREST_PER_SECOND;

		// The bank text is refreshed only while the bank menu is open.
		if (bankMenu.activeSelf)
			bankMenu.GetComponent<SceneTown_Bank> ().SetText ();
	}

	public override void Load ()
	{
		totalDeposit = LoadDouble ("totalDeposit", 0);
		interestRate = LoadDouble ("interestRate", 0);
		enterBankCount = LoadInt ("enterBankCount", 0);
		for (int i = 0; i < BANK_MAX_NUM; i++)
		{
			BankArr [i].trueCheck = LoadBool ("bankTrueCheck" + i, false);
		}
	}

	public override void Save ()
	{
		SaveDouble ("totalDeposit", totalDeposit);
		SaveDouble ("interestRate", interestRate);
		SaveInt ("enterBankCount", enterBankCount);
		for (int i = 0; i < BANK_MAX_NUM; i++)
		{
			SaveBool ("bankTrueCheck" + i, BankArr [i].trueCheck);
		}
	}
}
