/*
 * Keeps one pool per prefab, found by the object name of the prefab plus " Pooled". getObject
 * reuses the most recently returned object or instantiates a child that records this manager, and
 * addObject deactivates returned objects and skips duplicates.
 */
using UnityEngine;
using System.Collections.Generic;

public class VALVONIXPooledManager : MonoBehaviour {
	public VALVONIXObjectPool mPrefab;
	public List<VALVONIXObjectPool> mPooledArray = new List<VALVONIXObjectPool> ();
	public Vector3 mStartPosition;
	
	public void addObject (VALVONIXObjectPool PO)
	{
		if (!mPooledArray.Contains (PO)) {
			mPooledArray.Add (PO);
			PO.gameObject.SetActive (false);

		}
	}

	public VALVONIXObjectPool getObject ()
	{
		int count = mPooledArray.Count - 1;
		VALVONIXObjectPool temp;

		if (count >= 0) {
			temp = mPooledArray [count];

			mPooledArray.RemoveAt (count);
			temp.gameObject.SetActive (true);
		} else {
			temp = Instantiate (mPrefab);
			temp.transform.SetParent (transform, false);
			temp.mPooledManager = this;
		}
		return temp;
	}

	public static VALVONIXPooledManager getPool (VALVONIXObjectPool PO)
	{
		GameObject go = null;
		// GameObject.Find sees only active objects, so an inactive pool object is not found and a
		// new one is created.
		go = GameObject.Find (PO.name + " Pooled");
		if (go) {
			VALVONIXPooledManager temp = go.GetComponent<VALVONIXPooledManager> ();
			if (temp) {
				return temp;
			}
		}
		go = new GameObject (PO.name + " Pooled");
		VALVONIXPooledManager PM = go.AddComponent<VALVONIXPooledManager> ();
        
		PM.mPrefab = PO;
 
		return PM;
	}
}
