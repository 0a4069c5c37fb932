/*
 * Drives a float Size that callers read each frame. SizeDownUp starts shrinking after a
 * zero-second wait, and Update lowers Size at a fixed rate until it reaches the minimum. Size
 * rises again only through SetParams.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TopDownAnimator : MonoBehaviour
{
	public float INIT_SIZE;
	private float _splitSize;
	private float MIN_SIZE;
	private float TIME_TO_SIZE = 0.1f;
	private bool _isSizeDownFlag;
	private bool _isSizingDown;
	public float Size;

	public void SetParams(float initSize, float minSize, float timeToSize)
	{
		INIT_SIZE = initSize;
		MIN_SIZE = minSize;
		TIME_TO_SIZE = timeToSize;
		Size = initSize;
		_splitSize = initSize;
		_isSizeDownFlag = _isSizingDown = false;
	}

	public void SizeDownUp()
	{
		StartCoroutine(SizeDownUpDelegate(0));
	}

	private IEnumerator SizeDownUpDelegate(float wait)
	{
		yield return new WaitForSeconds(wait);
		_isSizeDownFlag = true;
		_isSizingDown = true;
		SetSplitSizeDown(TIME_TO_SIZE);
	}

	private void SetSplitSizeDown(float time)
	{
		// Rate per second is MIN_SIZE over the time; e.g. 30 over 0.1 gives 300, so 39 reaches 30
		// in about 0.03 seconds.
		_splitSize = MIN_SIZE / time;
	}


	private void Update()
	{
		if (_isSizingDown) {
			Size -= Time.deltaTime * _splitSize;
		}

		if (Size < MIN_SIZE && _isSizingDown) {
			Size = MIN_SIZE;
			_isSizingDown = false;
		}
	}
}
