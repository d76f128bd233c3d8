/*
 * Gives every data section a shared lifecycle of virtual Assign, Init, Load and Save hooks, which
 * are empty here. It also gives typed helpers that read and write single keys through
 * ObscuredPrefs. Subclasses override the hooks and call these helpers with their own key strings.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BaseData
{
	public virtual void Assign() {}
	public virtual void Init() {}
	public virtual void Save() {}
	public virtual void Load() {}

	#region PlayerPrefs
    /// <summary>
    /// Each load helper returns the stored value for the key, or defaultValue when the key is
    /// absent. If the caller passes no default, it is 0, false or an empty string.
    /// </summary>
    public int LoadInt(string key, int defaultValue = 0)
    {
        return ObscuredPrefs.GetInt(key, defaultValue);
    }
    public double LoadDouble(string key, double defaultValue = 0)
    {
        return ObscuredPrefs.GetDouble(key, defaultValue);
    }
    public float LoadFloat(string key, float defaultValue = 0)
    {
        return ObscuredPrefs.GetFloat(key, defaultValue);
    }
    public bool LoadBool(string key, bool defaultValue = false)
    {
        return ObscuredPrefs.GetBool(key, defaultValue);
    }
    public string LoadString(string key, string defaultValue = "")
    {
        return ObscuredPrefs.GetString(key, defaultValue);
    }
    //Save
    public void SaveInt(string key, int value)
    {
        ObscuredPrefs.SetInt(key, value);
    }
    public void SaveDouble(string key, double value)
    {
        ObscuredPrefs.SetDouble(key, value);
    }
    public void SaveFloat(string key, float value)
    {
        ObscuredPrefs.SetFloat(key, value);
    }
    public void SaveBool(string key, bool value)
    {
        ObscuredPrefs.SetBool(key, value);
    }
    public void SaveString(string key, string value)
    {
        ObscuredPrefs.SetString(key, value);
    }

    /// <summary>
    /// Removes only the one key; other keys keep their stored values.
    /// </summary>
    public void ResetKey(string key)
    {
		ObscuredPrefs.DeleteKey (key);
    }
    #endregion
}
