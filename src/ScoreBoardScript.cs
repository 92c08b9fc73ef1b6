/*
 * Fills this object's Text from the linked ScoreScript: points with group separators, best
 * multiplier and four note counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardScript : MonoBehaviour {

	public ScoreScript score ;

	public void updateInformations () {
		GetComponent<Text> ().text = "Score : " + score.points.ToString ("n0") + "\nBest multiplier : x" + score.BestMultiplicateur + "\nNotes : " + score.notes[0] + " / " + score.notes[1] + " / " + score.notes[2] + " / " + score.notes[3] ;
	}
}
