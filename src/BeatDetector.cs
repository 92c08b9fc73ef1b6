/*
 * Component with one public int and no behaviour; Scenes.Level10 adds four.
 */
using UnityEngine;

public class BeatDetector : MonoBehaviour {

	public int indiceCircles ;
}
