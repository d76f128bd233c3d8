/*
 * Shared static settings: UI colours, the starting mana, and link and tag strings read elsewhere.
 * Every field is a mutable static, so an assignment anywhere changes it for all readers.
 */
using UnityEngine; 

public class Config
{
    /// <summary>
    /// Channels given as 0–255 byte values are divided by 255 into Unity's 0–1 float range, e.g.
    /// 147/255 ≈ 0.576.
    /// </summary>
    public static Color COLOR_AVOCADO_GREEN = new Color(147.0f / 255, 196.0f / 255, 125.0f / 255); // #93c47d
    public static Color COLOR_DONATE_BLUE = new Color(33.0f / 255, 150.0f / 255, 254.0f / 255); // #2196fe

    public static Color COLOR_ORANGE = new Color(1.0f, 0.7f, 0f);
    public static Color COLOR_LEMON = new Color(1f, 1f, 0.5f);  
    /// <summary>
    /// The only colour with an explicit alpha; 0.2 leaves it mostly transparent.
    /// </summary>
    public static Color COLOR_GRAY = new Color(0.5f, 0.5f,0.5f, 0.2f);
    public static Color COLOR_YELLOW = new Color(1f, 1f, 0f);
    public static Color COLOR_GOLD = new Color(223.0f / 255, 203.0f / 255, 154.0f / 255);
    public static Color COLOR_INFO_BACK = new Color(219.0f / 255, 212.0f / 255, 193.0f / 255); // #dbd4c1 
    public static Color COLOR_WHITE = new Color(1f, 1f, 1f); 

    public static uint INIT_MANA = 5; 

    public static string FACEBOOK_URL_KO = "https://www.facebook.com/examplestudiogames"; 
    public static string FACEBOOK_URL_GLOBAL = "https://www.facebook.com/ExampleStudio-000000000000000/";

    public static string SHARE_TAG = "#거지키우기2";
    
    public static string RATE_URL = "market://details?id=com.examplestudio.BeggarKing2"; 
}
