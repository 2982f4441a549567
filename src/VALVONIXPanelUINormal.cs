using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same show and hide behaviour as VALVONIXPanelUI, without the item layout.
/// </summary>
public class VALVONIXPanelUINormal : MonoBehaviour {
	private delegate void addListener ();
	public bool mHideOnRestart;
	// Use this for initialization
	public virtual void Awake ()
	{
	}
	
	public virtual void Start ()
	{
		if (mHideOnRestart)
		{
			hide(false,null);
		}
	}

	public virtual void show ()
	{
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch = true;
		gameObject.SetActive (true);
	}

	public virtual void hide (bool disable = false, AudioClip audio = null)
	{
		gameObject.SetActive (false);
		if (VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas) {
			// The component looked up is VALVONIXPanelUI, which this class is not, so it resolves
			// only if one sits on the same object.
			VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.removeStack (gameObject.GetComponent<VALVONIXPanelUI<VALVONIXObjectPool>> ());
			if (!VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.checkAnotherPanelExist ()) {
				// Touches stay blocked while another panel remains open.
				VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch = disable;
			}
		}

	}

	public virtual void CloseButtonPressed ()
	{
		hide (false);
	}
}
