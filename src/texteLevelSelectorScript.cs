/*
 * Each frame the scale moves 5% of the remaining way toward 1 while LevelSelected is set, and
 * toward 0 otherwise, so it never quite arrives.
 */
using UnityEngine;

public class texteLevelSelectorScript : MonoBehaviour {

	public bool LevelSelected ;

	void Update () {
		if (LevelSelected == true) {
			transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (1f, 1f, 1f), 0.05f) ;
		} else {
			transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (0f, 0f, 0f), 0.05f) ;
		}
	}
}
