/*
 * Sets the EventSystem's drag threshold from a physical distance, so a drag starts after about the
 * same finger travel at any screen density.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragThreshold : MonoBehaviour {

    [SerializeField] private EventSystem eventSystem;
    [SerializeField] private float dragThresholdCM = 0.5f;
    private const float inchToCm = 2.54f;

    private void Awake() {
        eventSystem = GetComponent<EventSystem>();
        if( eventSystem != null ) {
            // Example: 0.5 cm at 320 dpi gives 0.5 × 320 / 2.54 ≈ 62.99, which truncates to 62
            // pixels; when Screen.dpi is 0, the threshold becomes 0.
            eventSystem.pixelDragThreshold = ( int ) ( dragThresholdCM * Screen.dpi / inchToCm );
        }
    }
}
