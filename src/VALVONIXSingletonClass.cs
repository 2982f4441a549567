/*
 * Gives a subclass one static instance set in Awake. shared and Instance both return it. It stays
 * null until Awake runs, and each later Awake replaces it.
 */
using UnityEngine;

public class VALVONIXSingletonClass<AppControllerType> : VALVONIXMono
    where AppControllerType : VALVONIXSingletonClass<AppControllerType>  {

	private static AppControllerType sharedObject;

	public static AppControllerType shared {
		get {
			return sharedObject;
		}
	}

	public static AppControllerType Instance {
		get {
			return sharedObject;
		}
	}

	public override void Awake () {
		base.Awake ();
		sharedObject = (AppControllerType)this;
	}

}
