using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class faderScript : MonoBehaviour {

	private string sceneCible ;
	private float timer ;

	public void Activate(string scene)
	{
		sceneCible = scene ;
	}

	// Fades the Image to opaque black over one second, then loads the scene.
	void Update () {
		if (sceneCible != null) {
			timer += Time.deltaTime ;
			GetComponent<Image> ().color = new Color (0f, 0f, 0f, timer) ;
			if (timer > 1f) {
				SceneManager.LoadScene (sceneCible) ;
			}
		}
	}
}
