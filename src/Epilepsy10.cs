/*
 * Runs a fixed timeline for a music-driven level. Each frame it compares Time.timeSinceLevelLoad
 * with set thresholds and fires each cue once. Cues show captions, toggle effect objects, adjust
 * beat detectors and camera shake, and finally bring in the scoreboard. Three repeating effects
 * (random camera zoom, background sprite cycling and rectangle spawning) are switched on by cues
 * and then run on their own timers at the end of Update.
 */
using UnityEngine;
using UnityEngine.UI ; 
public class Epilepsy10 : MonoBehaviour {

	public BeatDetector beat ; 
	public BeatDetector beat2;
	public BeatDetector beat3;
	public BeatDetectorLevel9 beat9 ; 
	public GameObject twister ; 
	public SpriteRenderer ImageBackground ; 
	public Sprite[] imagesBackground ; 
	public Animator imageBackgroundAnim ; 
	public Animator CameraAnim ; 
	public GameObject cerveau ; 
	public GameObject EpilepsyCat ; 
	public GameObject particleSquare ; 
	public GameObject particleLine ; 
	public GameObject prefabText ; 
	public GameObject SmallText ; 
	public GameObject prefabrectangle ; 
	public GameObject ScoreBoard ; 
	public bool Ortho ; 
	private float timerOrtho;
	private Camera cam;
	private bool activaterectangle ; 
	private float timerrectangle; 
	public bool ChangeBackground;
	/// <summary>
	/// Seconds between background sprite swaps; the 42 s cue lowers this to 0.2 and the 75 s cue to
	/// 0.1, so the flicker speeds up.
	/// </summary>
	private float timerMaxChangeBackground = 0.4f;
	private float timerChangeBackground ;
	/// <summary>
	/// These are one-shot flags, one per cue: a block runs only while its flag is false and sets
	/// it, so each cue fires at most once per level load.
	/// </summary>
	private bool activate0_22 ; 
	private bool activate0_41 ; 
	private bool activate0_52 ; 
	private bool activate1_05 ; 
	private bool activate1_15;
	private bool activate1_25;
	private bool activate1_30;
	private bool activate1_35;
	private bool activate1_45;
	private bool activate1_55;
	private bool activate2_36;
	private bool activate2_10 ; 
	private bool activate0_00, activate0_05, activate0_10, activate0_15 ;
	void Start () {
		beat.enabled = true ;
		beat9.enabled = true ; 
		cerveau.GetComponent<cerveauLevel10> ().activated = false ; 
		cam = GetComponent<Camera> () ; 
		Shader.WarmupAllShaders();
	}
	
	// Update is called once per frame
	void Update () {
		// The first four captions only fire within a one-second window, so a frame must land
		// inside it. Each caption is parented under the object named Ui and destroyed after 3.3 s.
		if (Time.timeSinceLevelLoad < 1f && activate0_00 == false) {
			activate0_00 = true ; 
			GameObject go = Instantiate (prefabText) as GameObject ;
			go.transform.SetParent(GameObject.Find("Ui").transform) ; 
			go.GetComponent<Text> ().text = "Are you ready for this ?";
			Destroy (go, 3.3f);
		}
		if (Time.timeSinceLevelLoad > 5f && Time.timeSinceLevelLoad < 6f && activate0_05 == false) {
			activate0_05 = true ; 
			GameObject go = Instantiate (prefabText) as GameObject ;
			go.transform.SetParent(GameObject.Find("Ui").transform) ; 
			go.GetComponent<Text> ().text = "Think you can take it ? ";
			Destroy (go, 3.3f);
		}
		if (Time.timeSinceLevelLoad > 10f && Time.timeSinceLevelLoad < 11f && activate0_10 == false) {
			activate0_10 = true ; 
			GameObject go = Instantiate (prefabText) as GameObject ;
			go.transform.SetParent(GameObject.Find("Ui").transform) ; 
			go.GetComponent<Text> ().text = "Welcome to the End.";
			Destroy (go, 3.3f);
		}
		if (Time.timeSinceLevelLoad > 15f && Time.timeSinceLevelLoad < 16f && activate0_15 == false) {
			activate0_15 = true ; 
			GameObject go = Instantiate (prefabText) as GameObject ;
			go.transform.SetParent(GameObject.Find("Ui").transform) ; 
			go.GetComponent<Text> ().text = "Your mind is ours now.";
			Destroy (go, 3.3f);
		}
		// From here on, cues have no upper bound, so each one fires on the first frame after its
		// time.
		if (Time.timeSinceLevelLoad > 22f && activate0_22 == false) {
			activate0_22 = true ; 
			ChangeBackground = true ; 
		}
		if (Time.timeSinceLevelLoad > 42f && activate0_41 == false) {
			activate0_41 = true ; 
			cerveau.GetComponent<cerveauLevel10> ().activated = true ; 
			imageBackgroundAnim.SetBool ("speed", true) ;
			timerMaxChangeBackground = 0.2f ;
		}
		if (Time.timeSinceLevelLoad > 52f && activate0_52 == false) {
			particleLine.SetActive (true) ;
			activate0_52 = true ; 
			GetComponent<CameraShackScript> ().shake = 12f ; 
			EpilepsyCat.GetComponent<SpriteRenderer> ().enabled = true ; 

		}
		if (Time.timeSinceLevelLoad > 65f && activate1_05 == false) {
			activate1_05 = true ; 
			Ortho = true ; 
			EpilepsyCat.GetComponent<SpriteRenderer> ().enabled = false ; 
			particleSquare.SetActive (true) ; 
		}
		if (Time.timeSinceLevelLoad > 75f && activate1_15 == false) {
			activate1_15 = true ; 
			twister.SetActive (true) ; 
			particleSquare.SetActive (false) ;
			timerMaxChangeBackground = 0.1f ;
			GetComponent<CameraShackScript> ().shake = 20f ; 
		}
		if (Time.timeSinceLevelLoad > 85f && activate1_25 == false) {
			activate1_25 = true ; 
			SmallText.SetActive (true) ; 
		}
		if (Time.timeSinceLevelLoad > 90f && activate1_30 == false) {
			activate1_30 = true ; 
			SmallText.SetActive (false) ; 
		}
		// This cue clears the twister, camera zoom and line particles, and sets both detectors'
		// indiceCircles to 1. The cues at 105 s and 113 s then change them to 1/0 and 0/0.
		if (Time.timeSinceLevelLoad > 95f && activate1_35 == false) {
			activate1_35 = true ; 
			twister.SetActive (false) ; 
			Ortho = false ; 
			particleLine.SetActive (false) ; 
			EpilepsyCat.SetActive (true) ; 
			beat.indiceCircles = 1 ; 
			beat9.indiceCircles = 1 ; 
		}
		if (Time.timeSinceLevelLoad > 105f && activate1_45 == false) {
			activate1_45 = true ; 
			beat2.enabled = true ; 
			beat3.enabled = true ; 
			beat.indiceCircles = 1 ;
			beat9.indiceCircles = 0 ;
		}
		if (Time.timeSinceLevelLoad > 113f && activate1_55 == false) {
			activate1_55 = true;
			activaterectangle = true ;
			beat.indiceCircles = 0 ;
			beat9.indiceCircles = 0 ;
		}
		if (Time.timeSinceLevelLoad > 130f && activate2_10 == false) {
			activate2_10 = true ; 
			twister.SetActive (true) ; 
			EpilepsyCat.SetActive (true) ; 
			Ortho = true ; 
		}
		// Ends the level when the AudioSource stops or 150 s pass, whichever comes first. The
		// scoreboard animates in and refreshes its information once.
		if ((GetComponent<AudioSource> ().isPlaying == false && activate2_36 == false) || (Time.timeSinceLevelLoad > 150f && activate2_36 == false)) {
			activate2_36 = true ;
		
			ScoreBoard.GetComponent<Animator> ().SetBool ("activate", true) ; 
			ScoreBoard.GetComponent<ScoreBoardScript> ().updateInformations () ; 
		}
		if (Ortho == true) {
			timerOrtho += Time.deltaTime ; 
			// While Ortho is set, the camera's orthographic size jumps to a random value between 5
			// and 6 about every half second.
			if (timerOrtho > 0.5f) {
				timerOrtho = 0f ;
				cam.orthographicSize = Random.Range (5f, 6f);

			}
		} 
		if (ChangeBackground == true) {
			timerChangeBackground += Time.deltaTime ; 
			if (timerChangeBackground > timerMaxChangeBackground) {
				timerChangeBackground = 0f ;
				// The integer Random.Range excludes its upper bound, so any index from 0 to
				// Length-1 can be picked.
				ImageBackground.sprite = imagesBackground [Random.Range(0,imagesBackground.Length)] ; 
			}
		}
		if (activaterectangle == true) {
			timerrectangle += Time.deltaTime ;
			// The timer resets to 0 instead of subtracting 0.3, which drops any overshoot. At 60
			// fps, for example, a rectangle spawns every 19 frames, about 0.317 s.
			if (timerrectangle > 0.3f) {
				timerrectangle = 0f ;
				Instantiate (prefabrectangle) ; 
			}
		}
	}
}
