using System.Collections.Generic;
using UnityEngine;

///use for build grid path finding graph
public class VALVONIXGraph<T> 
{
    /// <summary>
    /// Grid cell of this node.
    /// </summary>
    public Vector2 mGrid;
    public List<T> mNeighbourArray = new List<T>();
}
