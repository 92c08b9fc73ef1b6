/*
 * Eases this UI element's scale and anchored position toward one of two targets each frame. While
 * a level is selected, it grows to 2.2 and moves to that level's entry in positionsLevel;
 * otherwise it shrinks to 1.3 at a fixed spot.
 */
using UnityEngine;

public class BrainLevelSelectorMouvementScript : MonoBehaviour {

	public bool LevelSelected ;
	private RectTransform t ;
	public Vector2 [] positionsLevel ; 
	private int indiceLevelSelected ;
	// Use this for initialization
	void Start () {
		t = GetComponent<RectTransform> () ;
	}
	
	// Update is called once per frame
	void Update () {
		if (LevelSelected == true) {
			t.localScale = Vector3.Lerp (t.localScale, new Vector3 (2.2f, 2.2f, 1f), 0.05f) ;
			// Each frame covers 5% of the remaining distance, so the motion slows as it nears the
			// target.
			t.anchoredPosition = Vector2.Lerp (t.anchoredPosition, positionsLevel[indiceLevelSelected], 0.05f) ;
		} else {
			t.localScale = Vector3.Lerp (t.localScale, new Vector3 (1.3f, 1.3f, 1f), 0.05f) ;
			t.anchoredPosition = Vector2.Lerp (t.anchoredPosition, new Vector2(210f, -120f), 0.05f) ;
		}
	}

	public void SelectLevel(int i)
	{
		// A second selection is ignored until DeselectLevel clears the flag, so the first index is
		// kept.
		if (LevelSelected == false) {
			LevelSelected = true ;
			indiceLevelSelected = i ; 
		}
	}

	public void DeselectLevel()
	{
		LevelSelected = false ;
		indiceLevelSelected = 0 ;
	}
}
