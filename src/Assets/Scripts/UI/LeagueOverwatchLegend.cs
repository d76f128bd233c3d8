/*
 * Runs a 10-second tap-count minigame. CreateGame opens the panel, resets the count and deadline,
 * switches InputMgr into minigame mode and schedules EndGame with Invoke. While that mode is on,
 * Update counts left clicks and redraws both labels. EndGame leaves minigame mode, blocks input,
 * shows zero seconds left and reveals the result.
 */
using UnityEngine;
using UnityEngine.UI;

// PC방 미니게임 : 제한시간 동안 화면을 누른 횟수를 센다.
public class LeagueOverwatchLegend : MonoBehaviour
{
    public const float GAME_TIME = 10f;

    public int clickCount;
    private float endTime;

    private Text txt_clickCount;
    private Text txt_time;
    private Text txt_result;

    void Update()
    {
        if (!InputMgr.Instance.isMiniGame)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            clickCount++;
        }
        SetText();
    }

    public void CreateGame()
    {
        // Restarting drops an EndGame still pending from the previous round, so the old timer
        // cannot end the new one early.
        CancelInvoke();
        gameObject.SetActive(true);

        txt_clickCount = transform.FindChild("txt_clickCount").GetComponent<Text>();
        txt_time = transform.FindChild("txt_time").GetComponent<Text>();
        txt_result = transform.FindChild("txt_result").GetComponent<Text>();
        txt_result.gameObject.SetActive(false);

        clickCount = 0;
        endTime = Time.time + GAME_TIME;
        InputMgr.Instance.isMiniGame = true;
        SetText();

        Invoke("EndGame", GAME_TIME);
    }

    void SetText()
    {
        // 남은 초는 float 오차(10.000002초)를 버리고 센다.
        int remain = (int)System.Math.Ceiling(System.Math.Round(System.Math.Max(0f, endTime - Time.time), 3));
        txt_clickCount.text = "클릭 : " + clickCount + "번";
        txt_time.text = "남은 시간 : " + remain + "초";
    }

    void EndGame()
    {
        InputMgr.Instance.isMiniGame = false;
        InputMgr.Instance.blockInput = true; // 마을 화면이므로 메인 탭은 막아 둔다.

        // Pinning endTime to now makes the label read 0 even if the Invoke fired slightly before
        // the deadline.
        endTime = Time.time;
        SetText();

        txt_result.gameObject.SetActive(true);
        txt_result.text = "<size=50>" + clickCount + "번 클릭!</size>";
    }
}
