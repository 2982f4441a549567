/*
 * Shows one praise image chosen by enum value and hides the others. The image scales from double
 * size to normal in 0.2 s, holds for 0.7 s, then fades out over 0.2 s.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class VALVONIXPraiseWord : MonoBehaviour 
{
	public List<UnityEngine.UI.Image> mPraiseWordArray;

	public void showPraiseWord (ePraiseWordType praiseType)
	{
		for (int i = 0; i < mPraiseWordArray.Count; i++)
		{
			UnityEngine.UI.Image tWord = mPraiseWordArray[i];
			tWord.gameObject.SetActive(false);
		}

		// The enum value is used as a list index, so the list order must follow the enum order.
		UnityEngine.UI.Image tImageWord = mPraiseWordArray[(int)praiseType];
		tImageWord.gameObject.SetActive (true);

		tImageWord.transform.localScale = Vector3.one * 2f;
		// Alpha is reset to 1 because the previous showing faded it to 0.
		tImageWord.color = new Color(1,1,1,1);
		Sequence tMyTweenSequence = DOTween.Sequence();
		tMyTweenSequence.Append(tImageWord.transform.DOScale(1f,0.2f));
		tMyTweenSequence.AppendInterval(0.2f);
		tMyTweenSequence.AppendInterval(0.5f);
		tMyTweenSequence.Append(tImageWord.DOFade(0f,0.2f));

		tMyTweenSequence.SetAutoKill(true);


	}
}
