/*
 * Stops a scroll view's motion once its horizontal normalized position goes past EndPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollBarController : MonoBehaviour
{
    public float StartPosition;
    public float EndPosition;
    public ScrollRect myScrollRect;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        // Checked every physics step; normalizedPosition.x runs from 0 at the left edge to 1 at
        // the right.
        if (myScrollRect.normalizedPosition.x > EndPosition)
        {
            myScrollRect.StopMovement();
        }
    }
}
