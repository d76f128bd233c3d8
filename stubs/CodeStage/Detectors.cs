// Stand-in for CodeStage Anti-Cheat Toolkit's detectors, written for this project from GameFrameWork's calls:
// each keeps the callback given to StartDetection and calls it when Detect() reports a detection (a host or test
// calls it; nothing else does). Detect returns whether a callback was there to call.
using System;

namespace CodeStage.AntiCheat.Detectors
{
	// One callback a detector type.
	public abstract class Detector<T>
	{
		static Action onDetected;

		public static void StartDetection(Action callback) { onDetected = callback; }

		public static bool Detect()
		{
			if (onDetected == null)
				return false;
			onDetected();
			return true;
		}
	}

	public class SpeedHackDetector : Detector<SpeedHackDetector> { }

	public class WallHackDetector : Detector<WallHackDetector> { }

	public class ObscuredCheatingDetector : Detector<ObscuredCheatingDetector> { }
}
