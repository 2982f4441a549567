using UnityEngine;

/// <summary>
/// Also runs in the editor, so sorting changes appear without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class VALVONIXSortingLayer : MonoBehaviour
{
	public Renderer MyRenderer = null;
	public string MySortingLayer;
	public int MySortingOrderInLayer;

	private void Start()
	{
		// Grab the renderer we will be editing
		if (MyRenderer == null)
		{
			MyRenderer = GetComponent<Renderer>();
		}
	}

	/// <summary>
	/// Reapplied every frame, so inspector edits take effect at once. The object needs a Renderer,
	/// or the lines below throw.
	/// </summary>
	private void Update()
	{
		// Grab the renderer we will be editing
		if (MyRenderer == null)
		{
			MyRenderer = GetComponent<Renderer>();
		}

		// Apply the new sorting layer and sorting order to the renderer
		MyRenderer.sortingLayerName = MySortingLayer;
		MyRenderer.sortingOrder = MySortingOrderInLayer;
	}

}
