using UnityEngine;

// Wealth.state 값 (ObscuredInt와 비교하므로 enum이 아닌 int 상수)
public class eWEALTH_STATE {
	public const int soldOut = 0;    // 안구매 (클릭하면 구매)
	public const int notSoldOut = 1; // 구매
}
