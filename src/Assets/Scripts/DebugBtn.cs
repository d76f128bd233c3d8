/*
 * Debug button handlers that call straight into the data manager and the assigned beggar button to
 * reset everything, add levels, add cash (1e8 or 1e12) or add 100 mana.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DebugBtn : MonoBehaviour {

    public BtnBeggar begger; 

	public void onClickeReset()
    {
        DataMgr.Instance.ResetAll(); 
    }

    public void BeggerLevelUP()
    {
        begger.LevelUp(); 
    }
    public void BeggerLevel100UP()
    {
        for(int i =0; i<100;i++)
        {
            begger.LevelUp();
        }
    }
    public void AddCash1Uk()
    {
        DataMgr.Instance.AddCash(100000000); 
    }

    public void AddCash1Jo()
    {
        DataMgr.Instance.AddCash(1e12);
    }

    public void AddMana100()
    {
        DataMgr.Instance.AddMana(100); 
    }

    public void CloudeLoad()
    {
        CloudParser parser = new CloudParser(); 
        // Serializes the current data and feeds that result straight back into the parser.
        parser.GetCloudeParseData(parser.SetCloudeParseData());
    }
}
