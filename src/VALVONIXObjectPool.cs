/*
 * Base for pooled components: returnToPool gives an object back to the manager that created it, or
 * destroys it if there is none, and intancePool draws a copy from this prefab's manager.
 */
using UnityEngine;

public class VALVONIXObjectPool : MonoBehaviour {
	[HideInInspector]
	public VALVONIXPooledManager mPooledManager;
	[HideInInspector]
	public VALVONIXPooledManager mPooledManagerCreate;

	public virtual void returnToPool ()
	{
		if (mPooledManager)
			mPooledManager.addObject (this);
		else
			Destroy (gameObject);
	}

	public virtual T intancePool<T> () where T : VALVONIXObjectPool
	{
		if (!mPooledManagerCreate)
			mPooledManagerCreate = VALVONIXPooledManager.getPool (this);

		return (T)mPooledManagerCreate.getObject ();
	}
}
