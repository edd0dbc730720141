/*
 * Turns a UI object into a button that sends pointer click, down, up and exit events to listeners
 * that cannot be added twice. A click plays a shared sound picked by index, and a press shrinks
 * the object with a reusable scale tween. Child objects found by name at init are visual layers
 * that the selected, disabled and redDot setters switch on and off. The tween is built on the
 * first press, kept alive between presses, and killed only on destroy.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;

[Hotfix, LuaCallCSharp]
public class UIButton : UIBase, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>
	/// Above zero lets the first press create the scale tween. At zero or below, presses are not
	/// animated unless a tween already exists.
	/// </summary>
	public int tweenType = 1;

	[LuaCallCSharp]
	private enum UIButtonStyle
	{
		Normal,
		Selected,
		Disable,
		RedDot
	}
	/// <summary>
	/// Shared by all buttons. audioStyle indexes into it, and an index at or past the end plays no
	/// sound.
	/// </summary>
	public static List<string> clickAudios = new List<string>();

	public event UIButtonEventListener onClick;

	public event UIButtonEventListener onDown;

	public event UIButtonEventListener onUp;

	public event UIButtonEventListener onExit;

	public void AddEventListener(UIButtonEventListener listener, UIButtonEvent eventType = UIButtonEvent.CLICK)
	{
		switch(eventType)
		{
		case UIButtonEvent.CLICK:
			// Adding the same delegate again does nothing, so a listener fires once per event.
			// Removing a delegate that is not present also does nothing.
			if (!HasEventListener(onClick, listener))
				onClick += listener;
			break;
		case UIButtonEvent.DOWN:
			if (!HasEventListener(onDown, listener))
				onDown += listener;
			break;
		case UIButtonEvent.UP:
			if (!HasEventListener(onUp, listener))
				onUp += listener;
			break;
		case UIButtonEvent.EXIT:
			if (!HasEventListener(onExit, listener))
				onExit += listener;
			break;
		}
	}

	public void RemoveEventListener(UIButtonEventListener listener, UIButtonEvent eventType = UIButtonEvent.CLICK)
	{
		switch(eventType)
		{
		case UIButtonEvent.CLICK:
			onClick -= listener;
			break;
		case UIButtonEvent.DOWN:
			onDown -= listener;
			break;
		case UIButtonEvent.UP:
			onUp -= listener;
			break;
		case UIButtonEvent.EXIT:
			onExit -= listener;
			break;
		}
	}

	private bool HasEventListener(UIButtonEventListener listeners, UIButtonEventListener listener)
	{
		if (listeners != null)
		{
			foreach (var dlg in listeners.GetInvocationList())
			{
				if (dlg == (Delegate) listener)
					return true;
			}
		}

		return false;
	}

	private Tweener defaultTweener;
	private Transform normalTransform;
	private Transform selectedTransform;
	private Transform disableTransform;
	private Transform redDotTransform;
	private bool _selected;
	private bool _disabled;
	private bool _redDot;
	int _audioStyle = 0;
	GameObject _pointerEnter;
	protected override void OnInit()
	{
		base.OnInit();

		// Only direct children named exactly Normal, Selected, Disable and RedDot are found. A
		// missing child stays null and is skipped later.
		normalTransform = transform.Find(UIButtonStyle.Normal.ToString());
		selectedTransform = transform.Find(UIButtonStyle.Selected.ToString());
		disableTransform = transform.Find(UIButtonStyle.Disable.ToString());
		redDotTransform = transform.Find(UIButtonStyle.RedDot.ToString());
		this.redDot = false;
	}

	protected virtual Tweener CreateDefaultTweener()
	{
		// Shrinks to 90% over 0.2 seconds while z stays at 1. Auto-kill is off and the tween is
		// paused, so the same tween plays forward on down and backward on up.
		Tweener tweener = transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.2f);
		tweener.SetAutoKill(false);
		tweener.Pause();
		return tweener;
	}

	public virtual void OnPointerClick(PointerEventData eventData)
	{
		if (onClick != null)
		{
			// Sound plays only when a click listener exists. With two audios and audioStyle 2, the
			// check 2 > 2 fails and the click is silent.
			if (clickAudios.Count > _audioStyle)
				SingletonMono<AudioManager>.Instance.Play(clickAudios[_audioStyle], false);
			onClick(this);
		}
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null)
		{
			onDown(this);
		}
		this.TweenClick();
	}

	public virtual void OnPointerUp(PointerEventData eventData)
	{
		// The up listeners fire only while the pointer is still over this object, but the release
		// tween always runs.
		if (onUp != null && eventData.pointerEnter == gameObject)
		{
			onUp(this);
		}

		this.TweenClick(true);
	}

	public void TweenClick(bool up = false)
	{
		// Once created, the tween is kept even if tweenType later drops to zero.
		if (this.tweenType > 0 && defaultTweener == null)
		{
			defaultTweener = CreateDefaultTweener();
		}
		if (defaultTweener != null)
		{
			if (up)
			{
				defaultTweener.PlayBackwards();
			}
			else
			{
				defaultTweener.PlayForward();
			}
		}
	}

	public void ResetTween()
	{
		if (defaultTweener != null)
		{
			defaultTweener.PlayBackwards();
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Lets the exit handler reverse the tween only when the pointer leaves the same object it
		// entered.
		_pointerEnter = eventData.pointerEnter;
	}

	public virtual void OnPointerExit(PointerEventData eventData)
	{
		if (_pointerEnter == eventData.pointerEnter)
			this.TweenClick(true);
		if (onExit != null)
		{
			onExit(this);
		}
	}


	/// <summary>
	/// One of the three layers is active at a time. The red dot is handled on its own.
	/// </summary>
	void SetStyle(UIButtonStyle style)
	{
		if (normalTransform != null)
		{
			normalTransform.gameObject.SetActive(UIButtonStyle.Normal == style);
		}

		if (selectedTransform != null)
		{
			selectedTransform.gameObject.SetActive(UIButtonStyle.Selected == style);
		}

		if (disableTransform != null)
		{
			disableTransform.gameObject.SetActive(UIButtonStyle.Disable == style);
		}
	}

	public bool selected
	{
		get { return _selected; }
		set
		{
			_selected = value;
			// Setting selected to false shows Normal even while disabled is true. Each setter
			// overwrites the style without checking the other flag.
			this.SetStyle(_selected ? UIButtonStyle.Selected : UIButtonStyle.Normal);
		}
	}

	public bool disabled
	{
		get { return _disabled; }
		set
		{
			_disabled = value;
			this.SetStyle(_disabled ? UIButtonStyle.Disable : UIButtonStyle.Normal);
		}
	}

	public bool redDot
	{
		get { return _redDot; }
		set
		{
			_redDot = value;
			if (redDotTransform != null)
			{
				redDotTransform.gameObject.SetActive(_redDot);
			}
		}
	}

	public int audioStyle
	{
		get { return _audioStyle; }
		set { _audioStyle = value; }
	}
	/// <summary>
	/// Clears all four events but leaves the tween alone.
	/// </summary>
	public void Reset()
	{
		onClick = null;
		onDown = null;
		onUp = null;
		onExit = null;
	}

	/// <summary>
	/// All listeners and the press tween are dropped when the button is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		this.Reset();
		if (defaultTweener != null)
		{
			defaultTweener.Kill();
		}
	}
}
