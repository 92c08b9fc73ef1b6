/*
 * Clones the object every 0.3 seconds, each copy 10% smaller and one unit deeper, until x scale
 * falls below 0.5, then animates all tagged copies in alternating directions.
 */
using UnityEngine;
using System.Collections;

public class ImageBack3Level5 : MonoBehaviour
{

	public float LifeTime;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (popImage ());
	}

	IEnumerator popImage ()
	{
		yield return new WaitForSeconds (0.3f);
		// The clone keeps this script enabled, so its Start repeats the cycle.
		GameObject g = (GameObject)Instantiate (gameObject);
		g.transform.localScale = transform.localScale * 0.9f;
		g.transform.localPosition = g.transform.localPosition + new Vector3 (0, 0, 1f);
		g.GetComponent<Animator> ().enabled = false;
		// From x scale 1, the seventh clone (about 0.478) ends the chain.
		if (g.transform.localScale.x < 0.5f) {
			bool right = true;
			foreach (GameObject image in GameObject.FindGameObjectsWithTag ("ImageBack3")) {
				right = !right;
				image.GetComponent<Animator> ().enabled = true;
				image.GetComponent<Animator> ().SetBool ("right", right);
			}
			g.GetComponent<ImageBack3Level5> ().enabled = false;
		}

		GetComponent<ImageBack3Level5> ().enabled = false;
	}
}
