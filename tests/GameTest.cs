using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static scene: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scene on a save folder of its own; Launch starts the app again on
/// the same folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Folder = Path.Combine (Path.GetTempPath (), "onet-test-" + Guid.NewGuid ().ToString ("N"));
	protected GameScene Scene;

	protected GameTest ()
	{
		Launch ();
	}

	/// <summary>A fresh start of the app: the game's statics are as a new process has them.</summary>
	protected void Launch ()
	{
		foreach (FieldInfo f in typeof (VALVONIXGameManager).GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!f.IsLiteral && !f.IsInitOnly)
				f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
		VALVONIXInputManager.gIsGetTarget = false;
		UnityEngine.Random.InitState (7);
		Scene = GameScene.Start (Folder);
		Scene.Wait (3f);
	}

	public void Dispose ()
	{
		EngineHost.Reset ();
		if (Directory.Exists (Folder))
			Directory.Delete (Folder, true);
	}

	protected VALVONIXBoardManager Board { get { return VALVONIXBoardManager.Instance; } }

	protected void Click (string name) { Assert.True (Scene.Click (name), "no active button " + name); }

	protected void StartBoard (string mode, string difficulty = "Easy")
	{
		Click ("Start");
		Click (mode);
		Click (difficulty);
		Scene.Wait (2f);
	}

	protected string Text (string name) { return Scene.Canvas.GetComponentsInChildren<Text> (true).First (t => t.name == name).text; }

	protected bool Shown (string panel) { return Scene.Canvas.transform.FindChild (panel).gameObject.activeSelf; }

	protected VALVONIXTile TileAt (int x, int y) { return Board.mTileArray.First (t => !t.mIsMatch && t.mNode.mGridX == x && t.mNode.mGridY == y); }

	protected void SetType (int x, int y, int type)
	{
		VALVONIXTile tile = TileAt (x, y);
		tile.mTileType = (eTileType)(type - 1);
		tile.updateImage (type - 1);
	}

	/// <summary>Takes a tile off the board as a match does.</summary>
	protected void Empty (int x, int y)
	{
		VALVONIXTile tile = TileAt (x, y);
		tile.mIsMatch = true;
		tile.mNode.mIsNotWalkable = true;
		tile.returnToPool ();
	}

	/// <summary>Two equal tiles side by side: x1, y1, x2, y2.</summary>
	protected int[] AdjacentPair ()
	{
		int[,] g = Scene.Grid ();
		for (int x = 0; x < g.GetLength (0) - 1; x++)
			for (int y = 0; y < g.GetLength (1) - 1; y++) {
				if (g [x, y] > 0 && g [x + 1, y] == g [x, y])
					return new[] { x, y, x + 1, y };
				if (g [x, y] > 0 && g [x, y + 1] == g [x, y])
					return new[] { x, y, x, y + 1 };
			}
		throw new InvalidOperationException ("no adjacent pair");
	}

	protected void Tap (int[] pair)
	{
		Scene.Tap (pair [0], pair [1]);
		Scene.Tap (pair [2], pair [3]);
		Scene.Wait (0.5f);
	}

	/// <summary>Takes every tile but one adjacent pair off the board, then matches that pair.</summary>
	protected void ClearStage ()
	{
		int[] pair = AdjacentPair ();
		foreach (VALVONIXTile tile in Board.mTileArray.ToArray ())
			if (!tile.mIsMatch && !(tile.mNode.mGridX == pair [0] && tile.mNode.mGridY == pair [1]) && !(tile.mNode.mGridX == pair [2] && tile.mNode.mGridY == pair [3]))
				Empty (tile.mNode.mGridX, tile.mNode.mGridY);
		Tap (pair);
	}

	protected VALVONIXPooledManager Pool (string prefab) { return GameObject.Find (prefab + " Pooled").GetComponent<VALVONIXPooledManager> (); }
}
