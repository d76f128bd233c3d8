/*
 * Moves an object by dragging it, but only while the bottom bar's position-change mode is active,
 * and keeps the spot it lands on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// 위치 변경 모드에서 드래그로 옮기는 캐릭터 (거지, 알바, 아이들)
public class Character : MonoBehaviour, IDragHandler
{
    public Vector2 currentPosition;

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (UIMgr.Instance.bottomBar.changePos.active)
        {
            // The pointer position is in screen space, so it is converted into the parent's local
            // space before it becomes the local position.
            SetPosition(transform.parent.InverseTransformPoint(eventData.position));
        }
    }

    protected void SetPosition(Vector2 position)
    {
        currentPosition = position;
        transform.localPosition = new Vector3(position.x, position.y, 0f);
    }
}
