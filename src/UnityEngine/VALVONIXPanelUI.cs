/*
 * Lays out pooled item views inside a scroll list and shows or hides the panel. Awake takes the
 * item size from the prefab's RectTransform, and the create methods then draw items from the
 * prefab's pool. Each item is parented under mProductList, placed by its index and appended to
 * mProductArray, after which mProductList is resized to fit. show and hide toggle the object and
 * the game manager's touch flag, and hide also takes the panel off the game canvas stack.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class VALVONIXPanelUI<K> : MonoBehaviour where K : VALVONIXObjectPool{
	[HideInInspector]
	protected RectTransform mRT;
	private delegate void addListener ();
	public bool mIsUsePrefabs;
	public bool mHideOnRestart;
	/// <summary>
	/// Holds every item created by the layout methods across calls; it is reset only in Awake, when
	/// prefabs are used.
	/// </summary>
	public List<K> mProductArray = new List<K> ();
	public K mPrefab;
	public ScrollRect mScrollRect;
	public RectTransform mProductList;
	/// <summary>
	/// Set only by createProductviewListWorld with useCenter, to the left offset that centres one
	/// item in the given width.
	/// </summary>
	public float mXCenter = 0.0f;


	// Use this for initialization
	public virtual void Awake ()
	{
		if (mIsUsePrefabs) {
			// The layout methods read the item size from mRT, so they need mIsUsePrefabs set
			// before Awake runs.
			mRT = mPrefab.gameObject.GetComponent<RectTransform> ();
			mProductArray = new List<K> ();
		}
	}

	public virtual void Start ()
	{
		if (mHideOnRestart)
		{
			// Going through hide also removes the panel from the canvas stack and clears
			// mDisableGameTouch if no other panel remains.
			hide(false,null);
		}
	}

	public void createProductView (int count, ePanelScroolType panelScroolType, float topOffSet = 0.0f, float bottomOffset = 0.0f, float spacing = 0.0f)
	{
		for (int i = 0; i < count; i++) {

			K productViewNew = mPrefab.intancePool<K> ();
			productViewNew.transform.name = productViewNew.name + " " + i;
			RectTransform rt = productViewNew.GetComponent<RectTransform> ();
			// Passing false keeps local values, so the anchoredPosition set below is relative to
			// mProductList.
			productViewNew.transform.SetParent (mProductList.transform, false);
			rt.anchoredPosition = Vector2.zero;
        
			switch (panelScroolType) {
			case ePanelScroolType.ePanelScroolTypeHorizontalLeft:
				// With an item width of 200 and spacing 10, item 2 sits at x = -420 here and at x
				// = 420 for HorizontalRight.
				rt.anchoredPosition = new Vector2 (-i * (mRT.sizeDelta.x + spacing), 0.0f);
				break;
			case ePanelScroolType.ePanelScroolTypeHorizontalRight:
				rt.anchoredPosition = new Vector2 (i * (mRT.sizeDelta.x + spacing), 0.0f);
				break;
			case ePanelScroolType.ePanelScroolTypeVerticalBottom:
				rt.anchoredPosition = new Vector2 (0.0f, -topOffSet - i * (mRT.sizeDelta.y + spacing));
				break;
			case ePanelScroolType.ePanelScroolTypeVerticalTop:
				
				rt.anchoredPosition = new Vector2 (0.0f, topOffSet + i * (mRT.sizeDelta.y + spacing));
				break;
			}
        
			mProductArray.Add (productViewNew);
		}
		switch (panelScroolType) {
		case ePanelScroolType.ePanelScroolTypeHorizontalLeft:
		case ePanelScroolType.ePanelScroolTypeHorizontalRight:
			// The extent uses the full count in mProductArray, so items from earlier calls are
			// included, while the positions above restart at index 0.
			mProductList.sizeDelta = new Vector2 (mProductArray.Count * (mRT.sizeDelta.x + spacing), mProductList.sizeDelta.y);
			break;
		case ePanelScroolType.ePanelScroolTypeVerticalTop:
		case ePanelScroolType.ePanelScroolTypeVerticalBottom:
			// bottomOffset is in half-item units; three items of height 100 with spacing 10,
			// topOffSet 20 and bottomOffset 1 give 330 + 50 + 20 = 400.
			mProductList.sizeDelta = new Vector2 (mProductList.sizeDelta.x, mProductArray.Count * (mRT.sizeDelta.y + spacing) + bottomOffset * mRT.sizeDelta.y * 0.5f + topOffSet);
			break;
		}
	}

	public void createProductviewList (ePanelScroolListType scroolListType, int col = 5, int row = 5, float bottomOffset = 0.0f, float xOffset = 0.0f, float yOffset = 0.0f, float xSpacing = 0.0f, float ySpacing = 0.0f, float width = 1080.0f, float height = 1920.0f)
	{
		// j steps along y and i steps along x, so col counts lines and row counts items per line.
		for (int j = 0; j < col; j++) {
			for (int i = 0; i < row; i++) {
            
				K productViewNew = mPrefab.intancePool<K> ();
				productViewNew.transform.name = productViewNew.name + " " + j;
				RectTransform rt = productViewNew.GetComponent<RectTransform> ();
				productViewNew.transform.SetParent (mProductList.transform, false);
				rt.anchoredPosition = Vector2.zero;
				switch (scroolListType) {
				case ePanelScroolListType.epanelScroolTypeListTop:
					rt.anchoredPosition = new Vector2 (xOffset + i * (mRT.sizeDelta.x + xSpacing), yOffset + j * (mRT.sizeDelta.y + ySpacing));
					break;
				case ePanelScroolListType.epanelScroolTypeListBottom:
					
					rt.anchoredPosition = new Vector2 (xOffset + i * (mRT.sizeDelta.x + xSpacing), yOffset - j * (mRT.sizeDelta.y + ySpacing));
					break;
				case ePanelScroolListType.ePanelScroolTypeListRight:
					
					// ListRight places items like ListBottom, but the size switch below has no
					// case for it, so mProductList keeps its size.
					rt.anchoredPosition = new Vector2 (xOffset + i * (mRT.sizeDelta.x + xSpacing), yOffset - j * (mRT.sizeDelta.y + ySpacing));
					break;
				}
            
				mProductArray.Add (productViewNew);
			}
		}
		switch (scroolListType) {
		case ePanelScroolListType.epanelScroolTypeListTop:
			
			// Width is taken as given, and height is col lines plus bottomOffset whole items plus
			// yOffset; ListBottom subtracts the two offsets instead.
			mProductList.sizeDelta = new Vector2 (width, col * (mRT.sizeDelta.y + ySpacing) + bottomOffset * mRT.sizeDelta.y + yOffset);
			break;
		case ePanelScroolListType.epanelScroolTypeListBottom:
			
			mProductList.sizeDelta = new Vector2 (width, col * (mRT.sizeDelta.y + ySpacing) - bottomOffset * mRT.sizeDelta.y - yOffset);
			break;
		}
	}
	public void createProductviewListWorld (ePanelScroolListType scroolListType, int col = 5, int row = 5, float bottomOffset = 0.0f, float xOffset = 0.0f, float yOffset = 0.0f, float xSpacing = 0.0f, float ySpacing = 0.0f, float width = 1080.0f, float height = 1920.0f, bool useCenter = false)
	{
		if (useCenter) {
			// This overrides any xOffset passed in; a width of 1080 and an item width of 200 give
			// 440.
			xOffset = width * 0.5f - mRT.sizeDelta.x * 0.5f;
			mXCenter = xOffset;
		}
		for (int j = 0; j < col; j++) {
			for (int i = 0; i < row; i++) { 
				K productViewNew = mPrefab.intancePool<K> ();
				productViewNew.transform.name = productViewNew.name + " " + j;
				RectTransform rt = productViewNew.GetComponent<RectTransform> ();
				productViewNew.transform.SetParent (mProductList.transform, false);
				rt.anchoredPosition = Vector2.zero;
				switch (scroolListType) {
				case ePanelScroolListType.epanelScroolTypeListTop:
					rt.anchoredPosition = new Vector2 (xOffset + i * (mRT.sizeDelta.x + xSpacing), yOffset + j * (mRT.sizeDelta.y + ySpacing));
					break;
				case ePanelScroolListType.epanelScroolTypeListBottom:
					
					rt.anchoredPosition = new Vector2 (xOffset + i * (mRT.sizeDelta.x + xSpacing), yOffset - j * (mRT.sizeDelta.y + ySpacing));
					break;
				case ePanelScroolListType.ePanelScroolTypeListRight:
					
					rt.anchoredPosition = new Vector2 (xOffset + i * (mRT.sizeDelta.x + xSpacing), yOffset - j * (mRT.sizeDelta.y + ySpacing));
					break;
				}
            
				mProductArray.Add (productViewNew);
			}
		}
		switch (scroolListType) {
		
		case ePanelScroolListType.epanelScroolTypeListTop:
			
			mProductList.sizeDelta = new Vector2 (width, col * (mRT.sizeDelta.y + ySpacing) + bottomOffset * mRT.sizeDelta.y + yOffset);
			break;
		case ePanelScroolListType.epanelScroolTypeListBottom:
			
			mProductList.sizeDelta = new Vector2 (width, col * (mRT.sizeDelta.y + ySpacing) - bottomOffset * mRT.sizeDelta.y - yOffset);
			break;
		case ePanelScroolListType.ePanelScroolTypeListRight:
			if (useCenter)
				mProductList.sizeDelta = new Vector2 (xOffset * 2 + row * (mRT.sizeDelta.x + xSpacing), height);
			else
				mProductList.sizeDelta = new Vector2 (xOffset + row * (mRT.sizeDelta.x + xSpacing), height);
			break;
		}
	}

	public virtual void show ()
	{
		VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch = true;
		gameObject.SetActive (true);
	}

	public  void hideNormal ()
	{
		gameObject.SetActive (false);

	}

	public virtual void hide (bool disable = false, AudioClip audio = null)
	{
		gameObject.SetActive (false);
		if (VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas) {
			// The lookup is for the VALVONIXObjectPool variant only, so panels of other item types
			// pass null here.
			VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.removeStack (gameObject.GetComponent<VALVONIXPanelUI<VALVONIXObjectPool>> ());
			if (!VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.checkAnotherPanelExist ()) {
				// The disable argument decides whether touch stays blocked after the last panel
				// closes.
				VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch = disable;
			}
		}

	}

	public virtual void CloseButtonPressed ()
	{
		hide (false);
	}
}
