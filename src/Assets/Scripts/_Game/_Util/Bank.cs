/*
 * Sets up one deposit button from a tier index. Init copies that tier's name and target amount,
 * writes the name into the child "Text" label, and colors the button orange when trueCheck is
 * already true, white otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bank : MonoBehaviour 
{
    public string depositName;                   //예금 종류
    public double startCost;                     //예금 기준 자금

    public bool trueCheck;                      //true = 수령완료, false = 수령 안됨

    /// <summary>
    /// Tiers 0 to 4 each hold ten times the previous amount, paired by index with depositNameArr.
    /// For example, Init(2) gives 10000000000 and "100억 저축".
    /// </summary>
    private static  double[] cost = new double[5] { 100000000, 1000000000, 10000000000, 100000000000, 1000000000000 }; //각각의 저축금
    private string[] depositNameArr = new string[5] {"1억 저축", "10억 저축", "100억 저축", "1000억 저축", "1조 저축" };  //각각의 예금이름
    
    public Image image_btn;                      
    public Text txt_depositName;                //예금이름텍스트

    /// <summary>
    /// _index must be 0 to 4, or the array lookups throw. Init never sets trueCheck, so it has to
    /// be assigned beforehand for the color to match.
    /// </summary>
    public void Init(int _index)
    {
        depositName = depositNameArr[_index];                        
        startCost = cost[_index];
      
        image_btn = GetComponent<Image>();

        //기본정보 넣어주기
        txt_depositName = transform.FindChild("Text").GetComponent<Text>();
        txt_depositName.text = depositName;

        if (trueCheck == true)
            image_btn.color = Config.COLOR_ORANGE;
        else
            image_btn.color = Config.COLOR_WHITE;

    }
  
}
