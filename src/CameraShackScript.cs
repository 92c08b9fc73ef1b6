using UnityEngine;

public class CameraShackScript : MonoBehaviour {

	public float shake ;
	private Vector3 positionStart ;

	void Start () {
		positionStart = transform.localPosition ;
	}

	// While shake lasts the object jumps about where it stood at Start; then it is put back.
	void Update () {
		if (shake > 0f) {
			transform.localPosition = positionStart + new Vector3 (Random.Range (-0.2f, 0.2f), Random.Range (-0.2f, 0.2f), 0f) ;
			shake -= Time.deltaTime ;
		} else {
			transform.localPosition = positionStart ;
		}
	}
}
