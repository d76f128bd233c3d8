/*
 * Loads every cartoon data file and the town menu sprites at startup and holds the popup and town
 * cartoon views, which UIMgr.Init assigns later.
 */
using UnityEngine;
using System;

public class CartoonMgr : Singleton<CartoonMgr>
{
	public PopupCartoon popupCartoon;
	public TownCartoon townCartoon;

	public AllCartoon[] cartoonDataFileArr;
	public int cartoonTypeLength;
	public bool[][] isUnlockCartoonArr;
	public Sprite[] townSpriteArr;

	// 카툰 데이터 파일 (Resources/Cartoon/eCARTOON이름).
	public void Init () {
		cartoonTypeLength = Enum.GetNames(typeof(eCARTOON)).Length;
		cartoonDataFileArr = new AllCartoon[cartoonTypeLength];
		isUnlockCartoonArr = new bool[cartoonTypeLength][];
		for (int i = 0; i < cartoonTypeLength; i++) {
			// There is one JSON TextAsset per eCARTOON value, named after the enum value, under
			// Resources/Cartoon.
			cartoonDataFileArr[i] = JsonUtility.FromJson<AllCartoon>(Resources.Load<TextAsset>("Cartoon/" + (eCARTOON)i).text);
			// The unlock flags start all false, one per cartoon listed in that file.
			isUnlockCartoonArr[i] = new bool[cartoonDataFileArr[i].cartoonList.Count];
		}

		townSpriteArr = new Sprite[Enum.GetNames(typeof(eTOWN_MENU)).Length];
		for (int i = 0; i < townSpriteArr.Length; i++)
			townSpriteArr[i] = GetSprite("town_" + (eTOWN_MENU)i);
	}

	public Sprite GetSprite (string _name) {
		return Resources.Load<Sprite>(_name);
	}

	public void CloseCartoon () {
		townCartoon.gameObject.SetActive(false);
	}
}
