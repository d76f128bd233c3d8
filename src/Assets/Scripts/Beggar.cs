/*
 * Models the player's upgradable tapper: its level sets the cash earned per tap and the next
 * upgrade price, and both are pushed to DataMgr. Init rebuilds them from level, and LevelUp
 * updates them step by step so they match Init.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class Beggar : Character
{
    public string beggarName = "사장 거지";
    public ObscuredInt level;
    public double startCost = 100;
    public ObscuredDouble currentCost;
    public ObscuredDouble currentCashPerTab;

    readonly double START_CASH_PER_TAB = 1;
    readonly Vector2 DEFAULT_POSITION = new Vector2(0f, -100f);

    public void Init()
    {
        // 레벨 L: 클릭당 골드 = 1 + (2~L까지 레벨 x 0.1)
        double cashPerTab = START_CASH_PER_TAB;
        // For example, level 3 gives 1 + 0.2 + 0.3 = 1.5 per tap.
        for (int l = 2; l <= (int)level; l++)
        {
            cashPerTab += l * 0.1;
        }
        currentCashPerTab = cashPerTab;
        DataMgr.Instance.SetCashPerTab(currentCashPerTab);

        // Cost grows 5% per level: level 0 costs 100 and level 10 costs round(162.89) = 163.
        currentCost = Math.Round(startCost * Math.Pow(1.05, (int)level));

        transform.FindChild("boostEffect").gameObject.SetActive(false);
        SetPosition(currentPosition);
    }

    public void LevelUp()
    {
        // This charges the price of the current level before the level goes up.
        DataMgr.Instance.SubtractCash(currentCost);

        level++;
        // Adding the new level times 0.1 keeps the value equal to Init's loop total.
        currentCashPerTab += (int)level * 0.1;
        DataMgr.Instance.SetCashPerTab(currentCashPerTab);
        currentCost = Math.Round(startCost * Math.Pow(1.05, (int)level));
    }

    public void ResetPosition()
    {
        SetPosition(DEFAULT_POSITION);
    }

    public void StartBoostCashPerTab()
    {
        transform.FindChild("boostEffect").gameObject.SetActive(true);
    }

    public void EndBoostCashPerTab()
    {
        transform.FindChild("boostEffect").gameObject.SetActive(false);
    }
}
