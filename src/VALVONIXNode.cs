/*
 * Holds one grid cell for the pathfinding code: its grid coordinates and world position, plus the
 * search state (costs, BFS distance, visited flag, parent link and path list) that the search
 * routines read and write.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VALVONIXNode
{
	/**
	 * Data for constructing list grids
	 * mWorldPos, mGridX, mGridY, mGCost, mHCost, mIsNotWalkable, mDst, mIsVisited, mIsWall, mParent
	 **/

	// Start
	public Vector2 mWorldPos;
	public int mGridX;
	public int mGridY;
	public int mGCost;
	public int mHCost;
	public bool mIsNotWalkable;

	// BFS
	public float mDst;

	// All Path
	public bool mIsVisited;

	// A Star
	public bool mIsWall;

	// Shared
	public VALVONIXNode mParent;

	public List<VALVONIXNode> mPathArray = new List<VALVONIXNode>();

	public VALVONIXNode() {}

	public VALVONIXNode(int gridX, int gridY, Vector2 worldPos)
	{
		mGridX = gridX;
		mGridY = gridY;
		mWorldPos = worldPos;
	}

	/// <summary>
	/// The A* score: the cost so far plus the estimated cost to the target.
	/// </summary>
	public int mFCost
	{
		get
		{
			return mGCost + mHCost;
		}
	}

	public string printPos(string comment = "")
	{
		Debug.Log(String.Format("x={0} y={1} comment={2}",mGridX,mGridY,comment));
		return (String.Format("x={0} y={1} comment={2}",mGridX,mGridY,comment));
	}

	public Vector2 getGridPos()
	{
		return (new Vector2(mGridX,mGridY));
	}

	public int getTileIndex(VALVONIXNode node)
	{
		// The grid has a one-cell border, so one is taken off each coordinate and rows are
		// mRowSize - 2 wide; e.g. with mRowSize 10, node (3,2) maps to 2 + 1*8 = 10. The formula
		// only fits interior cells.
		int tTileIndex = (node.mGridX - 1) + (node.mGridY - 1) * (VALVONIXSingletonClassPrefabs<VALVONIXBoardManager ,VALVONIXTile>.Instance.mRowSize - 2);
		return (tTileIndex);
	}

	public VALVONIXTile getTile(List<VALVONIXTile> tileArray)
	{
		VALVONIXTile tTile = tileArray[getTileIndex(this)];
		return (tTile);
	}
}
