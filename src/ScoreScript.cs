/*
 * Keeps a score where each AddPoints call adds its value times the current multiplier and then
 * raises the multiplier; every twentieth level shows an animated label that Update recolours each
 * frame and hides after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {

	public int points;

	private Text t;

	public int multiplicateur = 1;


	public GameObject multiplicateurtxt;
	bool multiplicateurActivated;
	float timer = 0.0F;

	public int[] notes;

	public int BestMultiplicateur;

	// Update is called once per frame
	void Update () {
		if (multiplicateurActivated) {
			timer += Time.deltaTime;

			multiplicateurtxt.GetComponent<Text> ().color = new Color (Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0f, 1f));
			if (timer > 1.5f) {
				timer = 0;
				multiplicateurActivated = false;
				multiplicateurtxt.GetComponent<Animator> ().SetBool ("activate", false);
			}
		}
	}

	void Start(){
		t = GetComponent<Text> ();
		notes = new int[4];
	}

	public void AddPoints(int i, int j){
		// j must be 0 to 3, and Start must have run first to create the array.
		notes[j]++;
		// The multiplier applies before it grows: after a reset, i = 10 scores 10, then the
		// multiplier becomes 2.
		points += i*multiplicateur;
		multiplicateur++;
		if(multiplicateur > BestMultiplicateur){
			BestMultiplicateur = multiplicateur;
		}
		t.text = "Score : " + points.ToString("n0") + "x" + multiplicateur;
		t.color = new Color(Random.Range(0f, 1f),Random.Range(0f, 1f),Random.Range(0f, 1f));
		// Fires at 20, 40, 60 and so on.
		if (multiplicateur % 20 == 0) {
			multiplicateurtxt.GetComponent<Text> ().text = " x" + multiplicateur;
			multiplicateurtxt.GetComponent<Animator> ().SetBool ("activate", true);
			multiplicateurActivated = true;
		}
	}

	public void ResetMultiplicateur(){
		multiplicateur = 1;
	}
}
