/*
 * Makes horizontal scroll content snap to pages: page offsets are computed from the content width
 * once layout has settled, and half a second after release the content jumps to a page.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollHandler : MonoBehaviour {

	public GameObject _ScrollContent;
	public Vector3[] mPagePos;

	// Use this for initialization
	void Start () {
		mPagePos = new Vector3[_ScrollContent.transform.childCount];
		Invoke ("SetPages", 0.2f);
	}

	void SetPages()
	{
		// Turning off the size fitter keeps the content width fixed from here on.
		_ScrollContent.GetComponent<ContentSizeFitter> ().enabled = false;
		float width = _ScrollContent.GetComponent<RectTransform> ().rect.width / _ScrollContent.transform.childCount;
		width -= (_ScrollContent.GetComponent<HorizontalLayoutGroup> ().padding.left - _ScrollContent.GetComponent<HorizontalLayoutGroup> ().spacing) / 2;
		for (int i = 0; i < _ScrollContent.transform.childCount; i++) {
			mPagePos [i].x = width * i;
			mPagePos [i].y = 0;
		}
	}

	public void OnMouseUp()
	{
		Invoke ("ScrollEnd", 0.5f);
	}

	void ScrollEnd()
	{
		float posX = _ScrollContent.transform.localPosition.x;
		for (int i = 0; i < mPagePos.Length; i++) {
			// Picks the first page i whose offset is within one page width below the scrolled
			// distance, so with 500-wide pages and x = -1300 it snaps to -1000; at least two pages
			// are needed.
			if(Mathf.Abs(posX) - mPagePos[i].x < mPagePos[1].x)
			{
				_ScrollContent.transform.localPosition = - mPagePos[i];
				break;
			}
		}
	}
}
