using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static helpers shared by the board, the menus and the ads.
/// </summary>
public static class VALVONIXUtil {

	/// <summary>
	/// Size of the main camera's view in world units, e.g. an orthographic size of 5 on a
	/// 1080x1920 screen gives 5.625 x 10.
	/// </summary>
	public static Vector2 getWorldScreenSize ()
	{
		Camera camera = Camera.main;
		float height = camera.orthographicSize * 2f;
		return new Vector2 (height * Screen.width / Screen.height, height);
	}

	/// <summary>
	/// Minutes and seconds, e.g. 125.4 gives "02:05"; part seconds are dropped.
	/// </summary>
	public static string convertSecondToTime2 (float second)
	{
		int total = (int)Mathf.Max (0f, second);
		return string.Format ("{0:00}:{1:00}", total / 60, total % 60);
	}

	public static bool checkInternet ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// PNG bytes of the named image under Resources, or of a blank image of the given size when
	/// there is none.
	/// </summary>
	public static byte[] loadImage (string imageName, int width, int height)
	{
		Texture2D texture = Resources.Load<Texture2D> (imageName);
		if (texture == null) {
			texture = new Texture2D (width, height);
		}
		return texture.EncodeToPNG ();
	}

	/// <summary>
	/// Fisher-Yates shuffle in place, drawing from UnityEngine.Random.
	/// </summary>
	public static void Shuffle<T> (this List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--) {
			int j = UnityEngine.Random.Range (0, i + 1);
			list.Swap (i, j);
		}
	}

	public static void Swap<T> (this List<T> list, int indexA, int indexB)
	{
		T temp = list [indexA];
		list [indexA] = list [indexB];
		list [indexB] = temp;
	}
}
