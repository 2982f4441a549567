/*
 * A pooled sprite marker. updatePos activates it and moves it to a world position.
 */
using UnityEngine;

public class VALVONIXTarget : VALVONIXObjectPool {

	public SpriteRenderer mSpriteRenderer;

	public void Awake(){
		mSpriteRenderer = GetComponent<SpriteRenderer> ();
	}

	public void updatePos(Vector2 pos)
	{
		gameObject.SetActive (true);
		transform.position = pos;
	}
}
