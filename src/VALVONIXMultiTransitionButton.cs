/*
 * Extends the standard Button so that a colour-tint transition fades every Graphic under the
 * target graphic, or under its parent when isUseParent is set, rather than the target alone. The
 * list is gathered on first use and cached, so graphics added later are not tinted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;

public class VALVONIXMultiTransitionButton : Button {
	
	[SerializeField]
	private bool isUseParent = false;
	
	private Graphic[] m_graphics = null;
	protected Graphic[] Graphics {
		get {
			if (m_graphics == null) 
			{
				if(isUseParent)
				{
					m_graphics = base.targetGraphic.transform.parent.GetComponentsInChildren<Graphic>();
				}else{
					m_graphics = base.targetGraphic.transform.GetComponentsInChildren<Graphic>();
				}
			}
			return m_graphics;
		}
	}
	
	protected override void DoStateTransition(SelectionState state, bool instant) {
		Color color;
		switch(state)
		{
		case SelectionState.Normal:
			color = this.colors.normalColor;
			break;
		case SelectionState.Highlighted:
			color = this.colors.highlightedColor;
			break;
		case SelectionState.Pressed:
			color = this.colors.pressedColor;
			break;
		case SelectionState.Disabled:
			color = this.colors.disabledColor;
			break;
		default:
			color = Color.black;
			break;
		}
		// The colour is chosen first, but nothing fades while the object is inactive; unlisted
		// states get black, and transitions other than ColorTint throw.
		if (!gameObject.activeInHierarchy)
			return;
		switch(this.transition)
		{
		case Transition.ColorTint:
			this.ColorTween(color * this.colors.colorMultiplier, instant);
			break;
		default:
			throw new NotSupportedException();
		}
	}
	
	private void ColorTween(Color targetColor, bool instant) {
		// This check must come before Graphics, whose getter dereferences targetGraphic.
		if (targetGraphic == null)
			return;
		
		foreach(var g in Graphics)
		{
			g.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
		}
	}
}
