/*
 * A Character that Init places at its currentPosition and ResetPosition moves to (0, 267.5).
 */
using UnityEngine;

public class Kids : Character
{
    readonly Vector2 DEFAULT_POSITION = new Vector2(0f, 267.5f);

    public void Init()
    {
        SetPosition(currentPosition);
    }

    public void ResetPosition()
    {
        SetPosition(DEFAULT_POSITION);
    }
}
