using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Singleton that also holds the prefabs its pools are made from; the board builds its tiles from
/// the first entry.
/// </summary>
public class VALVONIXSingletonClassPrefabs<AppControllerType, PrefabType> : VALVONIXSingletonClass<AppControllerType>
	where AppControllerType : VALVONIXSingletonClassPrefabs<AppControllerType, PrefabType>
	where PrefabType : VALVONIXObjectPool {

	public List<PrefabType> mPoolPrefabs = new List<PrefabType> ();
}
