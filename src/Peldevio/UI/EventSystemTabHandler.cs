/*
 * Moves UI selection with Tab and Shift+Tab. Each frame Update checks for a Tab press and asks the
 * selected Selectable for its neighbour below, or above when Shift is held. If there is none, it
 * falls back to the EventSystem's first or last selected object. The result is selected, and input
 * fields are first sent a synthetic pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Peldevio.UI
{
	[RequireComponent(typeof(EventSystem))]
	public class EventSystemTabHandler : MonoBehaviour
	{
		private EventSystem system;
		
		/// <summary>
		/// Update runs only after Start, so the lookups can rely on system being set.
		/// </summary>
		private void Start()
		{
			system = GetComponent<EventSystem>();
		}
		
		private void Update()
		{
			if (!Input.GetKeyDown(KeyCode.Tab)) { return; }
			
			Selectable next = null;
			if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
                // Null when nothing is selected, the object has no Selectable, or there is no
                // neighbour above; then the last selected object is used.
                next = currentUp() ?? last();
			}
			else
			{
                next = currentDown() ?? first();
			}
			
			// When both lookups give null, the current selection is left unchanged.
			if (next != null)
            {
                setSelected(next);
            }
		}
		
		private Selectable currentUp()
		{
			if (system.currentSelectedGameObject == null) { return null; }
			
			Selectable selectable = system.currentSelectedGameObject.GetComponent<Selectable>();
			if (selectable == null) { return null; }
			
			return selectable.FindSelectableOnUp();
		}
		
		private Selectable currentDown()
		{
			if (system.currentSelectedGameObject == null) { return null; }
			
			 Selectable selectable = system.currentSelectedGameObject.GetComponent<Selectable>();
			 if (selectable == null) { return null; }
			 
			 return selectable.FindSelectableOnDown();
		}
		
		private Selectable last()
		{
			if (system.lastSelectedGameObject == null) { return null; }
			
			return system.lastSelectedGameObject.GetComponent<Selectable>();
		}
		
		private Selectable first()
		{
			if (system.firstSelectedGameObject == null) { return null; }
			
			return system.firstSelectedGameObject.GetComponent<Selectable>();
		}
		
		private void setSelected(Selectable next)
		{
			// If is an input field setup
			InputField inputField = next.GetComponent<InputField>();
			if (inputField != null)
			{
				// A fresh PointerEventData stands in for a real click. Both input field types are
				// checked, so an object that carries both gets two clicks.
				inputField.OnPointerClick(new PointerEventData(system));
			}
			
			// Check if is a TextMeshPro input field setup
			TMPro.TMP_InputField tmp_inputField = next.GetComponent<TMPro.TMP_InputField>();
            if(tmp_inputField != null)
            {
				tmp_inputField.OnPointerClick(new PointerEventData(system));
			}

			system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
		}
	}
}
