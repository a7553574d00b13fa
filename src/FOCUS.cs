/*
 * Moves UI focus onto this object when asked and, when extra is set, passes each selection on to
 * its menu component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FOCUS : MonoBehaviour, ISelectHandler
{
    public bool extra;
    public void focus()
    {
        // Selecting through the EventSystem also triggers OnSelect below.
        EventSystem.current.SetSelectedGameObject(gameObject);
    }

    public void OnSelect(BaseEventData eventData)
    {
       if(extra == true)
        {
            gameObject.GetComponent<menu>().selected();
        }
    }
}
