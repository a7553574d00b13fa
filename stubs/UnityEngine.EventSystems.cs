// Stand-in for Unity's EventSystem: keeps the selected object and sends OnSelect when it changes.
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        GameObject selected;

        public void SetSelectedGameObject(GameObject selection)
        {
            if (selection == selected) return;
            // Unlike Unity's EventSystem, this stub sends no OnDeselect to the previous selection.
            selected = selection;
            if (selection != null && selection.activeInHierarchy)
            {
                foreach (ISelectHandler handler in selection.components.OfType<ISelectHandler>().ToList())
                {
                    handler.OnSelect(new BaseEventData());
                }
            }
        }
    }
}
