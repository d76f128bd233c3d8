/*
 * Shows the first child while the per-second boost runs and hides it when the boost ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneMain_Background : MonoBehaviour
{
    public void StartBoostCashPerSecond()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    public void EndBoostCashPerSecond()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
