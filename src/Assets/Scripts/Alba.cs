/*
 * Keeps per-job tables indexed by position (AlbaData) and one hireable Character per job (Alba).
 * Init parses the GameObject name as the table index, so level must already hold its value before
 * Init runs. Init then derives cost, income and buffs from that level. LevelUp charges DataMgr the
 * current price, raises the level, recomputes the stats and asks DataMgr to refresh the totals. In
 * position-change mode, dragging brings the dragged job to the front and resyncs every job's
 * spriteOrder.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class AlbaData
{
    /// <summary>
    /// All six tables hold 18 entries each and are read at the same index.
    /// </summary>
    public static string[] name = new string[]
    {
        "전단지", "편의점", "주유소", "PC방", "식당 서빙", "택배 상하차", "치킨 배달", "카페", "영화관",
        "놀이공원", "과외", "공사장", "호텔", "대리운전", "이삿짐센터", "방송국", "모델", "경호원"
    };

    // 고용 비용 (레벨 L의 비용 = 고용 비용 x 1.1^L)
    public static double[] cost = new double[]
    {
        1e2, 1e3, 5e3, 2e4, 1e5, 5e5, 2e6, 1e7, 5e7, 2e8, 1e9, 5e9, 2e10, 1e11, 5e11, 2e12, 1e13, 5e13
    };

    // 레벨당 초당 골드
    public static double[] cashPerSeconds = new double[]
    {
        1, 8, 35, 120, 500, 2e3, 7e3, 3e4, 1.2e5, 4.5e5, 2e6, 8e6, 3e7, 1.2e8, 5e8, 2e9, 8e9, 3e10
    };

    // 레벨당 클릭 버프, 초당 버프 (0.001 = 0.1%)
    public static double[] tabBuff = new double[]
    {
        0.001, 0.001, 0.001, 0.001, 0.001, 0.001, 0.002, 0.002, 0.002,
        0.002, 0.002, 0.002, 0.003, 0.003, 0.003, 0.003, 0.003, 0.003
    };

    public static double[] secondsBuff = new double[]
    {
        0.001, 0.001, 0.001, 0.001, 0.001, 0.001, 0.002, 0.002, 0.002,
        0.002, 0.002, 0.002, 0.003, 0.003, 0.003, 0.003, 0.003, 0.003
    };

    public static int[] maxLevel = new int[]
    {
        100, 100, 100, 100, 100, 100, 80, 80, 80, 80, 80, 80, 50, 50, 50, 50, 50, 50
    };
}

public class Alba : Character
{
    public string albaName;
    public ObscuredInt level; // -1= 잠김 0= 오픈(미고용) 1~maxLevel= 고용
    public int maxLevel;
    /// <summary>
    /// The base price for level 0, copied from AlbaData.cost.
    /// </summary>
    public double startCost;
    public ObscuredDouble currentCost;
    public ObscuredDouble currentCashPerSeconds;
    public ObscuredDouble currentTabBuff;
    public ObscuredDouble currentSecondsBuff;

    public int spriteOrder;

    /// <summary>
    /// Parsed from the GameObject name in Init; SetStat and GetCashPerSeconds read it, so they are
    /// only valid after Init.
    /// </summary>
    int index;
    readonly Vector2 DEFAULT_POSITION = new Vector2(0f, 0f);

    public void Init()
    {
        // A name that is not an integer throws here, and an index outside 0-17 throws on the next
        // line.
        index = Convert.ToInt32(gameObject.name);
        albaName = AlbaData.name[index];
        startCost = AlbaData.cost[index];
        maxLevel = AlbaData.maxLevel[index];

        SetStat();
        SetPosition(currentPosition);
        // Locked (-1) and open-but-unhired (0) jobs stay hidden.
        gameObject.SetActive((int)level > 0);
    }

    void SetStat()
    {
        // A locked job (-1) is priced and buffed as level 0, so it costs exactly startCost and
        // gives nothing.
        int lv = Math.Max((int)level, 0);
        // For example, index 0 at level 3 gives 100 × 1.331 = 133.1, which rounds to 133.
        currentCost = Math.Round(startCost * Math.Pow(1.1, lv));
        currentCashPerSeconds = GetCashPerSeconds(lv);
        // For example, 0.002 × 80 = 0.16; rounding to 4 places removes floating-point noise from
        // the product.
        currentTabBuff = Math.Round(AlbaData.tabBuff[index] * lv, 4);
        currentSecondsBuff = Math.Round(AlbaData.secondsBuff[index] * lv, 4);
    }

    /// <summary>
    /// Income grows linearly with level using this job's index; for example, index 1 at level 5
    /// gives 8 × 5 = 40.
    /// </summary>
    public double GetCashPerSeconds(int level)
    {
        if (level <= 0)
            return 0;
        return AlbaData.cashPerSeconds[index] * level;
    }

    public void LevelUp()
    {
        // The charge uses the price of the current level, so it must come before level++ and
        // SetStat, which move the price to the next level.
        DataMgr.Instance.SubtractCash(currentCost);
        level++;
        SetStat();
        // This makes the job visible on its first hire (level 0 to 1).
        gameObject.SetActive(true);
        // This runs after SetStat so the totals include the new buffs.
        DataMgr.Instance.SetTotalBuff();
    }

    public void ResetPosition()
    {
        SetPosition(DEFAULT_POSITION);
    }

    public void ChangeSpriteOrder()
    {
        // Called on every job after any reorder, because moving one sibling shifts the indices of
        // the others.
        spriteOrder = transform.GetSiblingIndex();
    }

    // 위치 변경 모드에서만 드래그로 이동, 드래그한 알바가 맨 앞으로
    public override void OnDrag(PointerEventData eventData)
    {
        if (UIMgr.Instance.bottomBar.changePos.active)
        {
            // Being the last sibling makes this job draw on top of the others.
            transform.SetAsLastSibling();
            // For example, jobs at sibling indices 0, 1 and 2: dragging the first makes it 2, and
            // the others become 0 and 1.
            for (int i = 0; i < DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM; i++)
            {
                DataMgr.Instance.main.dataAlba.albaArr[i].ChangeSpriteOrder();
            }
        }
        base.OnDrag(eventData);
    }
}
