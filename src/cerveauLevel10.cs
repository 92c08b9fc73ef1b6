/*
 * Holds one public flag, which the level 10 test expects set near 42 s.
 */
using UnityEngine;

public class cerveauLevel10 : MonoBehaviour {

	public bool activated ;
}
