/*
 * A pooled floating score label. updateScoreText shows "+ score" at a world position, moves it two
 * units up while fading it out over two seconds, and returns it to the pool when the fade
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VALVONIXScore : VALVONIXObjectPool {

	public RectTransform mRT;
	public Text mScoreText;

	public	void Awake ()
	{
		mRT = GetComponent<RectTransform> ();
		mScoreText = GetComponent<Text> ();


	}

	public void updateScoreText (int score,Vector3 pos)
	{
		mScoreText.text = "+ " + score;

		Sequence _mySequence = DOTween.Sequence ();
		transform.position = pos;
		mRT.localScale = Vector3.one;
		mScoreText.color = new Color (0, 0, 0, 1);

		Vector2 posvec2= new Vector2(pos.x,pos.y + 2);
		_mySequence.Append (mRT.DOMove (posvec2, 2));
		_mySequence.Join(
			mScoreText.DOFade (0, 2).OnComplete( 
				()=>
				{
					returnToPool();
				}
			)
		);

	}
}
