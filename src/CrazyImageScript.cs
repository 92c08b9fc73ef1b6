/*
 * Slides a UI image from positionStart to its layout position while flashing random colours, then
 * disables itself after three seconds and settles on black or white.
 */
using UnityEngine;
using UnityEngine.UI ; 
public class CrazyImageScript : MonoBehaviour {

	private Image image ;
	private Vector2 positionFinal; 
	public Vector2 positionStart;
	private RectTransform t ; 
	private float timer ;
	public bool cerveau ; 
	void Start () {
		image = GetComponent<Image> () ; 
		t = GetComponent<RectTransform>() ;
		// The layout position is saved before it is overwritten, and it becomes the slide's
		// destination.
		positionFinal = t.anchoredPosition ;
		t.anchoredPosition = positionStart ;
	}

	void Update () {
		t.anchoredPosition = Vector2.Lerp (t.anchoredPosition, positionFinal, Time.deltaTime * 2f);
		image.color = new Color (Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0f, 1f));
		timer += Time.deltaTime;
		if (timer > 3f) {
			this.enabled = false;
			timer = 0f;
			if (cerveau == false) {
				image.color = Color.black;
			} else {
				image.color = Color.white;
			}
			// Only the non-cerveau image tells levelSelectorScript on the same object that the
			// transition is over.
			if (cerveau == false) {
				GetComponent<levelSelectorScript> ().transitionOver = true;
			}
		}
	}
}
