/*
 * Once the pointer has stayed down for more than half a second, calls onHold with a null argument
 * on every frame until release or exit. Down starts the timer, and Update moves from counting to
 * firing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;

[Hotfix, LuaCallCSharp]
public class UIHoldButton : UIBase, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	public event UIButtonEventListener onHold;

	public void AddEventListener(UIButtonEventListener listener)
	{
		if (!HasEventListener(onHold, listener))
			onHold += listener;
	}

	public void RemoveEventListener(UIButtonEventListener listener)
	{
		onHold -= listener;
	}

	private bool HasEventListener(UIButtonEventListener listeners, UIButtonEventListener listener)
	{
		if (listeners != null)
		{
			foreach (var dlg in listeners.GetInvocationList())
			{
				if (dlg == (System.Delegate) listener)
					return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Each press restarts the timer at zero, so it waits the full half second again.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData) {
		holdTime = 0;
		isStartDown = true;
		isDown = false;
	}

	public void OnPointerExit(PointerEventData eventData) {
		isStartDown = false;
		isDown = false;
	}

	public void OnPointerUp(PointerEventData eventData) {
		isStartDown = false;
		isDown = false;
	}

	bool isDown;
	bool isStartDown = false;
	float holdTime = 0;
	void Update() {
		if (isStartDown) {
			holdTime += Time.deltaTime;
			// Past 0.5 seconds the counting stops and isDown stays set, so listeners fire in this
			// frame and in every frame after it.
			if (holdTime > 0.5f) {
				isDown = true;
				isStartDown = false;
			}
		}
		if (isDown && onHold != null) {
			onHold(null);
		}
	}
}
