/*
 * Raises the event system's drag threshold in proportion to screen density, never below its
 * default.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragThresholdUtil : MonoBehaviour
{
    void Start()
    {
        int defaultValue = EventSystem.current.pixelDragThreshold;

        EventSystem.current.pixelDragThreshold =
            Mathf.Max(defaultValue, (int) (defaultValue * Screen.dpi / 160f));
    }
}
