using UnityEngine;
using UnityEngine.EventSystems;

public class Kids : MonoBehaviour, IDragHandler
{
    public Vector2 currentPosition;

    readonly Vector2 DEFAULT_POSITION = new Vector2(0f, 267.5f);

    public void Init()
    {
        SetPosition(currentPosition);
    }

    public void ResetPosition()
    {
        SetPosition(DEFAULT_POSITION);
    }

    // 위치 변경 모드에서만 드래그로 이동
    public void OnDrag(PointerEventData eventData)
    {
        if (UIMgr.Instance.bottomBar.changePos.active)
        {
            SetPosition(eventData.position);
        }
    }

    void SetPosition(Vector2 position)
    {
        currentPosition = position;
        transform.localPosition = new Vector3(position.x, position.y, 0f);
    }
}
