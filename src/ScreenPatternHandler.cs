/*
 * Tiles a grid of copies of the first pattern prefab, 12 columns by 5 rows, starting a short
 * moment after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenPatternHandler : MonoBehaviour {

	public GameObject[] _Patterns;
	public Transform[] _PatternPointers;
	private List<GameObject> patternList = new List<GameObject>();

	// Use this for initialization
	void Start () {
		Invoke ("LoadPatterns", 0.1f);
	}

	void LoadPatterns()
	{
		// Only the first-row copy of each column goes into patternList, and column spacing is
		// computed from those copies.
		for (int i = 0; i < 12; i++) {
			GameObject obj = Instantiate(_Patterns[0]);
			patternList.Add(obj);
			Vector3 pos = _PatternPointers[0].transform.position;
			// Each column after the first sits to the right of the previous one by bounds.max.x
			// times 7 for both sprites, measured in sprite local space.
			if (patternList.Count > 1) {
				pos = patternList[patternList.Count - 2].transform.position;pos.x +=(patternList[patternList.Count - 1].gameObject.GetComponent<SpriteRenderer>().sprite.bounds.max.x * 3.5f * 2f +
				patternList[patternList.Count - 2].gameObject.GetComponent<SpriteRenderer>().sprite.bounds.max.x * 3.5f * 2f) ;
			}

			obj.transform.position = pos;
			GameObject obj1 = Instantiate(_Patterns[0]);
			// The other four rows share the column's x and take their y from pointers 1 to 4, so
			// _PatternPointers needs at least five entries.
			pos.y = _PatternPointers[1].transform.position.y;
			obj1.transform.position = pos;
			GameObject obj2 = Instantiate(_Patterns[0]);
			pos.y = _PatternPointers[2].transform.position.y;
			obj2.transform.position = pos;
			GameObject obj3 = Instantiate(_Patterns[0]);
			pos.y = _PatternPointers[3].transform.position.y;
			obj3.transform.position = pos;
			GameObject obj4 = Instantiate(_Patterns[0]);
			pos.y = _PatternPointers[4].transform.position.y;
			obj4.transform.position = pos;
		}

	}

}
