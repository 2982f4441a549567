using UnityEngine;

/// <summary>
/// Base of the game's behaviours; Awake is public and virtual so subclasses extend it and call
/// base.Awake.
/// </summary>
public class VALVONIXMono : MonoBehaviour {

	public virtual void Awake ()
	{
	}
}
