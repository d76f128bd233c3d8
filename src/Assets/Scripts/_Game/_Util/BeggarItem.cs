/*
 * Shows one collectible item with its icon, name, count and point label. Init takes the name from
 * BeggarItemData.name and the sprite from the house menu's sprite array, both at the same index.
 * It caches four child components, dims the icon when count is zero, and fills the texts. AddCount
 * then raises both this count and the house's extraPoint.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BeggarItem : MonoBehaviour 
{
    public string beggarItemName;
    public ObscuredInt count;

    private readonly Color ITEM_COLOR = new Color(1, 1, 1);
    private readonly Color NO_COUNT_ITEM_COLOR= new Color(0.5f, 0.5f, 0.5f,0.5f);

    public Image image_icon;
    public Text txt_name;
    public Text txt_count;
    public Text txt_point;
   
    /// <summary>
    /// Init must run before SetText or AddCount, because they use the Text references found here.
    /// </summary>
    public void Init(int _index )
    {
        beggarItemName = BeggarItemData.name[_index];
        image_icon = transform.FindChild("image_icon").GetComponent<Image>();
        txt_name = transform.FindChild("txt_name").GetComponent<Text>();
        txt_count = transform.FindChild("txt_count").GetComponent<Text>();
        txt_point = transform.FindChild("txt_point").GetComponent<Text>();

        //입장한 장소의 아이콘으로 바꿔주기
        image_icon.sprite = UIMgr.Instance.sceneTown.menuArr[(int)eTOWN_MENU.house].GetComponent<SceneTown_House>().beggarItemSpriteArr[_index];

        //이미지 색깔 바꿔주기
        if (count == 0)
            image_icon.color = NO_COUNT_ITEM_COLOR;
        else
            image_icon.color = ITEM_COLOR;

        SetText();
    }

    public void SetText()
    {
        txt_name.text = beggarItemName;
        txt_count.text = count.ToString();
        // The point label equals the count, so a count of 3 shows "+3P".
        txt_point.text = "+" + count + "P";
    }

    public void AddCount(int _count)
    {
        // Amounts of 50 or more are dropped whole, leaving both count and extraPoint unchanged.
        if(_count < 50)
        {
            count += _count;
            DataMgr.Instance.town.dataHouse.extraPoint += _count;

            // This only restores full color and never dims the icon again.
            if (count != 0)
                image_icon.color = ITEM_COLOR;

            SetText();
        }
    }
}
