/*
 * Searches the board manager's shared node grid for routes between two cells, mainly to decide
 * whether two tiles can be paired by a route of at most three straight segments. checkMatchPath
 * and findAllPath are recursive depth-first searches that push and pop nodes on one shared list,
 * which their default entry methods reset first. checkMatchPath stops at the first route that
 * qualifies and reports it through the game manager's event handler. findAllPath keeps a copy of
 * every qualifying route and publishes the shortest. findBFS, findPath (A*) and findPathHV instead
 * link nodes through mParent, and retracePath writes the resulting route to the board manager's
 * mPath.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VALVONIXPathFinding : MonoBehaviour
{
	private VALVONIXBoardManager mBoardManager;
	//path
	private List<VALVONIXNode> mCurrentPathArray = new List<VALVONIXNode>();
	/// <summary>
	/// Holds copies of the qualifying routes found by findAllPath; both default entry methods clear
	/// it.
	/// </summary>
	private List<List<VALVONIXNode>> mAllPathArray = new List<List<VALVONIXNode>>();
	public int mPathIndex;

	public void Awake ()
	{
		mBoardManager = VALVONIXSingletonClassPrefabs<VALVONIXBoardManager,VALVONIXTile>.Instance;
		
	}

	/// <summary>
	/// Walks mParent links back from endNode, so the chain must reach startNode. The result holds
	/// each node after the start, up to and including the end, in walking order; it is empty when
	/// both are the same node, and the method returns true every time.
	/// </summary>
	public bool retracePath( VALVONIXNode startNode, VALVONIXNode endNode)
	{
		List<VALVONIXNode> tPathFromChild = new List<VALVONIXNode>();

		VALVONIXNode currentNode = endNode;
		
		while (currentNode != startNode)
		{
			tPathFromChild.Add(currentNode);
			currentNode = currentNode.mParent;
		}
		
		tPathFromChild.Reverse();
		int turnNumber = 0;
		Vector2 lastDirection = new Vector2 (0, 0);

		for (int i =0; i<tPathFromChild.Count; i++) 
		{	if (i < tPathFromChild.Count-1)
			{
				VALVONIXNode node = tPathFromChild[i];
				VALVONIXNode nextnode = tPathFromChild[i+1];
				Vector2 newDirection = new Vector2 (0, 0);
				int moveX = nextnode.mGridX - node.mGridX;
				int moveY = nextnode.mGridY - node.mGridY;
					
				newDirection = new Vector2 (moveX, moveY);
				if (newDirection != lastDirection)
				{
					lastDirection = newDirection;
					turnNumber++;
				}
			}
		}

		// Replaces the board manager's path with this list, which leaves out the start node,
		// unlike the route findAllPath publishes.
		mBoardManager.mPath = tPathFromChild;
		return (true);
	}

	//default match path
	public void defaultmatchPath(Vector2 startPos, Vector2 targetPos )
	{
		// Clears both path lists and each node's parent, visited flag and path list before a new
		// search, because the recursion relies on an empty shared list.
		mCurrentPathArray.Clear();
		mAllPathArray.Clear();
		
		VALVONIXNode node;
		VALVONIXNode[,] tGridArray = mBoardManager.mGridArray;
		int tHeight = tGridArray.GetLength (0);
		int tWidth = tGridArray.GetLength (1);
		for (int x = 0; x < tHeight; x++)
		{
			for (int y = 0; y < tWidth; y++)
			{
				node = tGridArray[x,y];
				node.mParent = null;
				node.mIsVisited = false;
				node.mPathArray.Clear();
			}
		}	
		
		Vector2 Dir = targetPos - startPos;
		// Caps route length at half the cell count, truncated; e.g. a 10 by 7 grid gives 35 nodes.
		int maxPathLength = (int)Mathf.Abs( mBoardManager.mRowSize * mBoardManager.mColSize * 0.5f);
		// Starts with check false so the search runs; neighbourDir is passed on unchanged through
		// every recursive call.
		checkMatchPath(startPos, targetPos,maxPathLength, new Vector2 (Dir.x,Dir.y),false);
	}

	// check match path
	public bool checkMatchPath(Vector2 startPos, Vector2 targetPos, int maxPathLength, Vector2 neighbourDir, bool check)
	{
		// Once a match has been reported, later calls return at once: each caller keeps the
		// result in its flag, so sibling branches are not searched.
		if (check)
		{
			print("check -- true");
			return (true);
		}

		VALVONIXNode tStartNode = mBoardManager.mGridArray [(int)startPos.x, (int)startPos.y];
		VALVONIXNode tTargetNode = mBoardManager.mGridArray [(int)targetPos.x, (int)targetPos.y];
		
		VALVONIXNode currentNode = tStartNode;

		// Pushes this cell onto the shared list of the route being built.
		mCurrentPathArray.Add(currentNode);
        mPathIndex++;
		
		if (currentNode == tTargetNode)
		{
			// Counts straight segments. lastDirection starts at zero, so the first step always
			// counts, and each change of step direction adds one; e.g. (1,1)->(2,1)->(3,1)->(3,2)
			// has steps (1,0),(1,0),(0,1), which is 2 segments.
			int turnNumber = 0;
			Vector2 lastDirection = new Vector2(0, 0);
			for (int i = 0; i < mCurrentPathArray.Count; i++)
			{	
				if ( i<mCurrentPathArray.Count-1)
				{
					VALVONIXNode node1 = mCurrentPathArray[i];
					VALVONIXNode node2 = mCurrentPathArray[i+1];
					Vector2 newDirection = new Vector2 (0, 0);
					int moveX = node2.mGridX - node1.mGridX;
					int moveY = node2.mGridY - node1.mGridY;
					
					newDirection = new Vector2 (moveX, moveY);
					if (newDirection != lastDirection)
					{
						lastDirection = newDirection;
						turnNumber++;
					}
				}					
			}

			// Three segments means at most two bends. Such a route is a match: it is reported at
			// once, and the node is popped before returning true.
			if (turnNumber <= 3)
			{
				check = true;
				VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.checkIsMatchPair( true );
				mCurrentPathArray.Remove(currentNode);
				mPathIndex--;
				return (true);
			}
		}
		else
		{
			foreach (VALVONIXNode nextNode in mBoardManager.getNeighbors(currentNode)) 
			{
                 // Only cells flagged mIsNotWalkable, or the target itself, can be stepped onto in
                 // this search.
                 if (nextNode.mIsNotWalkable || nextNode == tTargetNode)
				{
					// This checks the path so far, not the step to nextNode, so that step can
					// still add a fourth segment; the segment count at the target rejects such
					// routes.
					if( isTurnWithinMaximumTurn(mCurrentPathArray) == true)
					{
						// The Contains check keeps nodes unique on the list, which also lets the
						// Remove below find the node that was just pushed.
						if (!mCurrentPathArray.Contains(nextNode) && mCurrentPathArray.Count < maxPathLength)
	                    {
	                        check = checkMatchPath(new Vector2(nextNode.mGridX, nextNode.mGridY), targetPos, maxPathLength, neighbourDir, check);
	                    }
					}
				}
			}
		}
		// Backtracks so the shared path list matches the caller's state, and hands the result
		// on to the caller.
		mCurrentPathArray.Remove(currentNode);
        mPathIndex--;
		
		// The handler is called on every exit, so a failed branch can report false before a later
		// branch reports true.
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.checkIsMatchPair( check );
		return (check);
	}

	public void defaultFindAllPath(Vector2 startPos, Vector2 targetPos)
	{
		mCurrentPathArray.Clear();
		mAllPathArray.Clear();
		
		VALVONIXNode node;
		VALVONIXNode[,] tGridArray = mBoardManager.mGridArray;
		int tHeight = tGridArray.GetLength (0);
		int tWidth = tGridArray.GetLength (1);
		for (int x = 0; x < tHeight; x++)
		{
			for (int y = 0; y < tWidth; y++)
			{
				node = tGridArray[x,y];
				node.mParent = null;
				node.mIsVisited = false;
				node.mPathArray.Clear();
			}
		}	
		
		Vector2 Dir = targetPos - startPos;
		int maxPathLength = (int)Mathf.Abs( mBoardManager.mRowSize * mBoardManager.mColSize * 0.5f);
		findAllPath( startPos,  targetPos,  maxPathLength,  new Vector2 (Dir.x,Dir.y) );
	}

	public void findAllPath(Vector2 startPos, Vector2 targetPos, int maxPathLength, Vector2 neighbourDir)
	{
		VALVONIXNode tStartNode = mBoardManager.mGridArray [(int)startPos.x, (int)startPos.y];
		VALVONIXNode tTargetNode = mBoardManager.mGridArray [(int)targetPos.x, (int)targetPos.y];
		
		VALVONIXNode currentNode = tStartNode;
		mCurrentPathArray.Add(currentNode);
        mPathIndex++;
		// Reaching the target does not stop the search. checkTurn stores a copy if the route
		// qualifies, and the other branches are still explored, so every route within the length
		// cap is visited.
		if (currentNode == tTargetNode)
		{
			checkTurn();			
		}
		else
		{
			foreach (VALVONIXNode nextNode in mBoardManager.getNeighbors(currentNode)) 
			{
				if (nextNode.mIsNotWalkable || nextNode == tTargetNode)
				{
					if (isTurnWithinMaximumTurn( mCurrentPathArray ) == true)
					{
						if (!mCurrentPathArray.Contains(nextNode) && mCurrentPathArray.Count < maxPathLength)
						{
							findAllPath(new Vector2(nextNode.mGridX, nextNode.mGridY), targetPos, maxPathLength, neighbourDir);
						}
					}
				}
			}
		}
		
		// After this pop the list is empty only when the outermost call ends, so the code below
		// publishes its result once per search.
		mCurrentPathArray.Remove(currentNode);
		mPathIndex--;
		
		// Show path 
		if (mCurrentPathArray.Count == 0)
		{
			// Found the path
			if (mAllPathArray.Count > 0)
			{
				// Get the shortest path
				List<VALVONIXNode> tShortestPath = mAllPathArray[0];

				foreach (List<VALVONIXNode> tPath in mAllPathArray)
				{
					// Strict less-than keeps the earliest route found among routes of equal
					// length.
					if (tShortestPath != tPath && tPath.Count < tShortestPath.Count)
					{
						tShortestPath = tPath;
					}
				}

				// Unlike the path retracePath writes, this stored route begins with the start
				// node.
				mBoardManager.mPath = tShortestPath;
				VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.foundPathEvent(tShortestPath);
			}
			else
			{
				print("mCurrentPathArray" + mCurrentPathArray.Count);
				VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.failedFoundPathEvent();
			}
		}
	}

	public void addPath()
	{
		// Stores a copy because mCurrentPathArray keeps changing as the search backtracks.
		List<VALVONIXNode> tNewPath = new List<VALVONIXNode> ();
		foreach (VALVONIXNode tPath in mCurrentPathArray)
		{	
			tNewPath.Add(tPath);
		}

		mAllPathArray.Add(tNewPath);
	}

	/// <summary>
	/// True when the path has three or fewer segments.
	/// </summary>
	public bool isTurnWithinMaximumTurn(List<VALVONIXNode> pathList)
	{
		// Segments are counted the same way as in checkMatchPath; an empty or one-node list has
		// none and passes.
		int turnNumber = 0;
		Vector2 lastDirection = new Vector2 (0, 0);
		
		for (int i =0; i<pathList.Count; i++) 
		{	
			if (i < pathList.Count-1)
			{
				VALVONIXNode node1 = pathList[i];
				VALVONIXNode node2 = pathList[i+1];
				Vector2 newDirection = new Vector2 (0, 0);
				int moveX = node2.mGridX - node1.mGridX;
				int moveY = node2.mGridY - node1.mGridY;
				
				newDirection = new Vector2 (moveX, moveY);
				if (newDirection != lastDirection)
				{
					lastDirection = newDirection;
					turnNumber++;
				}
			}				
		}

		if (turnNumber <= 3)
		{
			return (true);
		}
		
		return (false);
	}

	public void checkTurn()
	{
		// Uses the same segment count as checkMatchPath and copies qualifying routes into
		// mAllPathArray.
		int turnNumber = 0;
		Vector2 lastDirection = new Vector2 (0, 0);
		
		for (int i = 0; i < mCurrentPathArray.Count; i++) 
		{	
			if (i < mCurrentPathArray.Count-1)
			{
				VALVONIXNode node1 = mCurrentPathArray[i];
				VALVONIXNode node2 = mCurrentPathArray[i+1];
				Vector2 newDirection = new Vector2 (0, 0);
				int moveX = node2.mGridX - node1.mGridX;
				int moveY = node2.mGridY - node1.mGridY;
				
				newDirection = new Vector2 (moveX, moveY);
				if (newDirection != lastDirection)
				{
					lastDirection = newDirection;
					turnNumber++;
				}
			}
		}
		
		if (turnNumber <= 3)
		{		
			addPath();
		}
	}

	// BFS 
	public void findBFS(Vector2 startPos, Vector2 targetPos)
	{
		VALVONIXNode node;
		VALVONIXNode[,] tGridArray = mBoardManager.mGridArray;
		int tHeight = tGridArray.GetLength (0);
		int tWidth = tGridArray.GetLength (1);
		for (int x = 0; x < tHeight; x++)
		{
			for (int y = 0; y < tWidth; y++)
			{
				node = tGridArray[x,y];
				// PositiveInfinity marks a cell as not yet reached; once reached, mDst holds its
				// step count from the start.
				node.mDst = float.PositiveInfinity;
				node.mParent = null;
			}
		}	
		
		VALVONIXNode startNode = mBoardManager.mGridArray [(int)startPos.x, (int)startPos.y];
		VALVONIXNode targetNode = mBoardManager.mGridArray [(int)targetPos.x, (int)targetPos.y];

		Queue<VALVONIXNode> queue = new Queue<VALVONIXNode>();
		startNode.mDst = 0;
		queue.Enqueue(startNode);
		
		// If the queue empties without reaching the target, mPath is left as it was.
		while (queue.Count > 0)
		{
			VALVONIXNode currentNode = queue.Dequeue();
			
			if (currentNode == targetNode)
			{
				retracePath(startNode, targetNode);
				return;
			}
			
			foreach (VALVONIXNode nextNodes in mBoardManager.getNeighbors(currentNode)) 
			{
					// Cells flagged mIsNotWalkable are never queued, so a target with that flag is
					// reached only when it is also the start.
					if (nextNodes.mIsNotWalkable)
					{
						continue;
					}
	
					// Each cell is queued at most once, the first time it is reached, so its
					// mParent lies on a route with the fewest steps.
					if (nextNodes.mDst == float.PositiveInfinity)
					{
						nextNodes.mDst = currentNode.mDst + 1;
						nextNodes.mParent = currentNode;
						queue.Enqueue(nextNodes);
					}
			}
		}
	}

	// A STAR
	public void findPath(Vector2 startPos, Vector2 targetPos)
	{
		VALVONIXNode tStartNode = mBoardManager.mGridArray [(int)startPos.x, (int)startPos.y];
		VALVONIXNode tTargetNode = mBoardManager.mGridArray [(int)targetPos.x, (int)targetPos.y];
		
		// The open set is a plain list, scanned in full each round for the lowest mFCost.
		List<VALVONIXNode> openSet = new List<VALVONIXNode>();
		HashSet<VALVONIXNode> closedSet = new HashSet<VALVONIXNode>();
		openSet.Add(tStartNode);
		
		// If the open set runs out before the target is taken, mPath is not written.
		while (openSet.Count > 0)
		{
			VALVONIXNode currentNode = openSet[0];
			for (int i = 1; i < openSet.Count; i ++) 
			{
				// && binds tighter than ||, so a node wins with a lower F, or with an equal F and
				// a lower H; e.g. F 6 with H 2 beats F 6 with H 4.
				if (openSet[i].mFCost < currentNode.mFCost || openSet[i].mFCost == currentNode.mFCost 
				    && openSet[i].mHCost < currentNode.mHCost)
				{
					currentNode = openSet[i];
				}
			}
			
			openSet.Remove(currentNode);
			closedSet.Add(currentNode);
			
			if (currentNode == tTargetNode)
			{
				retracePath(tStartNode, tTargetNode);
				return;
			}
			
			foreach (VALVONIXNode tNeighborNode in mBoardManager.getNeighbors(currentNode)) 
			{
				if (closedSet.Contains(tNeighborNode) || tNeighborNode.mIsNotWalkable)
				{
					continue;
				}

				int newMovementCostToNeighbor = currentNode.mGCost + getManhattanDistance (currentNode, tNeighborNode);
				// A node not yet in the open set always gets new costs and a new parent; a node
				// already in it is updated only when the new route is cheaper.
				if (newMovementCostToNeighbor < tNeighborNode.mGCost || !openSet.Contains(tNeighborNode))
				{
					tNeighborNode.mGCost = newMovementCostToNeighbor;
					// Uses the Manhattan distance to the target as the estimate.
					tNeighborNode.mHCost = getManhattanDistance(tNeighborNode, tTargetNode);
					tNeighborNode.mParent = currentNode;
					
					if (!openSet.Contains(tNeighborNode))
					{
						openSet.Add(tNeighborNode);
					}
				}
			}
		}
	}

	/// <summary>
	/// Tries one L-shaped route: all horizontal moves, then all vertical moves; e.g. (1,1) to (3,4)
	/// passes (2,1), (3,1), (3,2), (3,3), (3,4). A blocked cell on the way, the target included,
	/// hands over to findPath and returns false whatever that search finds.
	/// </summary>
	public bool findPathHV(Vector2 startPos, Vector2 targetPos)
	{
		VALVONIXNode tStartNode = mBoardManager.mGridArray [(int)startPos.x, (int)startPos.y];
		VALVONIXNode tTargetNode = mBoardManager.mGridArray [(int)targetPos.x, (int)targetPos.y];

		VALVONIXNode currentNode = mBoardManager.mGridArray [(int)startPos.x, (int)startPos.y];
		int vDir = 0;
		int hDir = 0;

		if (startPos.x < targetPos.x)
		{
			// hDir and vDir are target minus start. Only their signs are used below, and a zero
			// difference means its loop never runs.
			hDir = tTargetNode.mGridX - currentNode.mGridX;
		}
		else if (startPos.x > targetPos.x)
		{
			hDir = tTargetNode.mGridX - currentNode.mGridX;
		}
		
		if (startPos.y < targetPos.y)
		{
			vDir = tTargetNode.mGridY - currentNode.mGridY;
		}
		else if (startPos.y > targetPos.y)
		{
			vDir = tTargetNode.mGridY - currentNode.mGridY;
		}

		List<VALVONIXNode> openSet = new List<VALVONIXNode>();
		HashSet<VALVONIXNode> closedSet = new HashSet<VALVONIXNode>();
		openSet.Add(currentNode);
		
		while (currentNode.mGridX != tTargetNode.mGridX)
		{
			VALVONIXNode tmpNode = currentNode;
			currentNode = mBoardManager.mGridArray[currentNode.mGridX + (int)Mathf.Sign(hDir),currentNode.mGridY];
			
			if (currentNode.mIsNotWalkable)
			{
				findPath(startPos, targetPos);
				return false;
			}
			
			// Parent links are set step by step so that retracePath can walk back from the target.
			currentNode.mParent = tmpNode;
		}
		
		while (currentNode.mGridY != tTargetNode.mGridY)
		{
			VALVONIXNode tmpNode = currentNode;
			currentNode = mBoardManager.mGridArray[currentNode.mGridX, currentNode.mGridY + (int)Mathf.Sign(vDir)];
			
			if (currentNode.mIsNotWalkable)
			{
				findPath(startPos, targetPos);
				return false;
			}
			
			currentNode.mParent = tmpNode;
		}

		if (retracePath (tStartNode, tTargetNode) == false) 
		{
			return (false);
		}
		
		return (true);
	}

	private int getDistance(VALVONIXNode nodeA, VALVONIXNode nodeB)
	{
		int dstX = Mathf.Abs (nodeA.mGridX - nodeB.mGridX);
		int dstY = Mathf.Abs (nodeA.mGridY - nodeB.mGridY);
		
		// Octile cost: 14 per diagonal step and 10 per straight step; e.g. (0,0) to (3,1) gives
		// 14*1 + 10*2 = 34.
		if (dstX > dstY)
		{ return 14 * dstY + 10 * (dstX - dstY); }

		return 14 * dstX + 10 * (dstY - dstX);
	}

	private int getDistanceTes(VALVONIXNode nodeA, VALVONIXNode nodeB)
	{
		int inputX = Mathf.Abs (nodeB.mGridX - nodeA.mGridX);
		int inputY = Mathf.Abs (nodeB.mGridY - nodeA.mGridY);
		
		if (inputX > inputY)
		{ 
			return 0;
			
		}
		
		return 0;
	}

	private int getManhattanDistance(VALVONIXNode nodeA, VALVONIXNode nodeB)
	{
		// Sum of the axis differences; e.g. (1,1) to (4,3) gives 3 + 2 = 5.
		int getAbsX = Mathf.Abs(nodeB.mGridX - nodeA.mGridX);
		int getAbsY = Mathf.Abs(nodeB.mGridY - nodeA.mGridY);
		return Mathf.Abs(getAbsX + getAbsY);
	}
	
	private int getEuclideanDistance(VALVONIXNode nodeA, VALVONIXNode nodeB)
	{
		int inputX = Mathf.Abs(nodeA.mGridX - nodeB.mGridX);
		int inputY = Mathf.Abs(nodeA.mGridY - nodeB.mGridY);      
		// The cast truncates; e.g. (0,0) to (1,1) is about 1.41, returned as 1.
		int distance = (int)Mathf.Abs(Mathf.Sqrt (Mathf.Pow (inputX, 2) + Mathf.Pow (inputY, 2)));

		return distance;
	}


}
