using UnityEngine;

/// <summary>
/// Only holds the tile sprite array. Its Start and Update do nothing.
/// </summary>
public class VALVONIXSpriteSwapping : VALVONIXSingletonClass<VALVONIXSpriteSwapping> {
	
	public Sprite[] mSpritePackerTileArray;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
