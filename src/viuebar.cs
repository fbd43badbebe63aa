/*
 * A draggable bar item that follows the pointer only horizontally and keeps its y position; on
 * press it logs the pointer position in its own local coordinates.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 具体横滑栏
/// </summary>
public class viuebar : ItemBase{

    public override void MouseDrag(PointerEventData eventData)
    {
        base.MouseDrag(eventData);
        transform.position = new Vector2(eventData.position.x, transform.position.y);
    }

    public override void MouseDown()
    {
        base.MouseDown();
        Vector2 pos = Vector2.one;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<Transform>() as RectTransform, Input.mousePosition, Camera.main, out pos);
        Debug.Log(pos);
    }
}
