/*
 * Base for pointer-driven UI items: it turns Unity's enter, exit and drag events into virtual
 * hooks that subclasses override.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ItemBase : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDragHandler
{


    
    bool isshow;
    public void OnPointerEnter(PointerEventData eventData)
    {
        isshow = true;
        // Passes on the object under the pointer from the current raycast.
        MouseEnter(eventData.pointerCurrentRaycast.gameObject);
        
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isshow = false;

        MouseExit(eventData.pointerCurrentRaycast.gameObject);
        
    }
    public virtual void MouseEnter(GameObject _go)
    {

    }

    public  virtual void MouseExit(GameObject _go)
    {
     
    }

    /// <summary>
    /// The default behaviour plays a click sound at the main camera, so it needs a MussicCol
    /// instance and a camera tagged MainCamera.
    /// </summary>
    public virtual void MouseDown()
    {
        MussicCol._instance.PlayBtnClick(Camera.main.transform.position);
    }

    public void OnDrag(PointerEventData eventData)
    {
        MouseDrag(eventData);
    }

    public virtual void MouseDrag(PointerEventData eventData)
    {
    }
}
