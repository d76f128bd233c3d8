/*
 * Drives the game from Unity callbacks. Awake initializes GameMgr, Update steps it every frame,
 * and Start arms three anti-cheat detectors that all call HackDetected, which quits the
 * application.
 */
using UnityEngine;
using CodeStage.AntiCheat.Detectors;
using UnityEngine.Events;

public class GameFrameWork : MonoBehaviour
{
    void Awake()
    {
        GameMgr.Instance.Init();
    }

    void Start()
    {
        SpeedHackDetector.StartDetection(HackDetected);
        WallHackDetector.StartDetection(HackDetected);
        ObscuredCheatingDetector.StartDetection(HackDetected);
    }

    private void Update()
    {
        GameMgr.Instance.Execute();
    }

    private void HackDetected()
    {
        Application.Quit();
    }
}
