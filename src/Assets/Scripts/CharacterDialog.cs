/*
 * Init looks up the txt_dialog child's Text and hides it; nothing in this file shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterDialog : MonoBehaviour
{
    Text txt_dialog;

    public void Init()
    {
        // 말풍선은 처음에 숨김
        txt_dialog = transform.FindChild("txt_dialog").GetComponent<Text>();
        txt_dialog.gameObject.SetActive(false);
    }
}
