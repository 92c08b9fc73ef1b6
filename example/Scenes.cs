/*
 * Each public builder first calls SceneManager.LoadScene, which empties the object list and
 * restarts the level clock, and only then creates objects, so anything made before that call is
 * lost. Objects register themselves in the order they are created and are wired by assigning
 * public fields. Later lookups through GameObject.Find depend on the names given here. Menu
 * returns the LevelSelectorHandler, Click drives an icon by its name, and Level10 returns the
 * Epilepsy10 with the song already playing, so songLength decides when the stub AudioSource stops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Builds in code the objects that the game's scenes hold, with the fields the editor would set. Art and sounds are blank placeholders.
public static class Scenes {

	/// <summary>
	/// Only length matters: the stub AudioSource uses it to decide how long isPlaying stays true.
	/// </summary>
	static AudioClip Clip (float length) {
		return new AudioClip { length = length } ;
	}

	/// <summary>
	/// Used for prefabs: inactive objects are skipped by the frame loop and by Find, while copies
	/// made by the stub's Instantiate come out active.
	/// </summary>
	static GameObject Inactive (string name, params System.Type[] types) {
		GameObject go = new GameObject (name, types) ;
		go.SetActive (false) ;
		return go ;
	}

	// A button that starts off, with a child that has a Button too.
	static GameObject MenuButton (string name) {
		GameObject go = new GameObject (name, typeof(Button)) ;
		// This child is the GetChild(0) that levelSelectorScript.SelectLevel makes interactable
		// along with its parent.
		GameObject child = new GameObject (name + "Text", typeof(Button)) ;
		child.transform.SetParent (go.transform) ;
		go.GetComponent<Button> ().interactable = false ;
		child.GetComponent<Button> ().interactable = false ;
		return go ;
	}

	public static LevelSelectorHandler Menu () {
		// Must come first, because LoadScene clears every object that already exists.
		SceneManager.LoadScene ("LevelSelector") ;
		new GameObject ("MenuSound", typeof(AudioSource)).GetComponent<AudioSource> ().clip = Clip (300f) ;
		// Alpha 0 keeps the fader transparent until faderScript.Activate starts raising it.
		new GameObject ("Fader", typeof(Image), typeof(faderScript)).GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f) ;
		// Share escapes lien, so the tests expect it as https%3A%2F%2Fexample.com%2Fgame.
		new GameObject ("Facebook", typeof(ShareFacebookScript)).GetComponent<ShareFacebookScript> ().lien = "https://example.com/game" ;
		new GameObject ("Leaderboard", typeof(LeaderBoardScript)) ;
		GameObject play = MenuButton ("Play") ;
		MenuButton ("BackButton") ;
		GameObject textpanel = new GameObject ("Textpanel", typeof(RectTransform), typeof(texteLevelSelectorScript)) ;
		// Scale 0 hides the panel; texteLevelSelectorScript eases it toward 1 once LevelSelected
		// is set.
		textpanel.transform.localScale = new Vector3 (0f, 0f, 0f) ;
		GameObject cerveau = new GameObject ("Cerveau", typeof(RectTransform), typeof(Image), typeof(CrazyImageScript), typeof(BrainLevelSelectorMouvementScript)) ;
		// The tests expect the brain back near (210, -120) after a level is deselected.
		cerveau.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (210f, -120f) ;
		cerveau.GetComponent<CrazyImageScript> ().cerveau = true ;
		BrainLevelSelectorMouvementScript brain = cerveau.GetComponent<BrainLevelSelectorMouvementScript> () ;
		// Eleven entries, indexed by level 0 to 10, which is how LevelSelectorHandler.levelCible
		// is used to look them up.
		brain.positionsLevel = new Vector2[11] ;
		for (int level = 0 ; level <= 10 ; level++) {
			// The brain's target is the icon's offset negated: level 3 has its icon at (180, -200)
			// and the target (-180, 200).
			brain.positionsLevel[level] = new Vector2 (-60f * level, 200f) ;
			// Level 6 gets a target but no icon, so Click(6) would find no object.
			if (level == 6) continue ;
			// Icons are children of Cerveau because SelectLevel reaches
			// BrainLevelSelectorMouvementScript through transform.parent.
			GameObject icon = new GameObject ("Level" + level, typeof(RectTransform), typeof(Image), typeof(CrazyImageScript), typeof(levelSelectorScript)) ;
			icon.transform.SetParent (cerveau.transform) ;
			icon.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (60f * level, -200f) ;
			icon.GetComponent<CrazyImageScript> ().positionStart = new Vector2 (60f * level, 2000f) ;
			icon.GetComponent<levelSelectorScript> ().level = level ;
		}
		// Added after the icons, so it is the last child, which the intro test leaves out.
		new GameObject ("Titre", typeof(RectTransform)).transform.SetParent (cerveau.transform) ;
		// Named LevelSelector so that Click can find it.
		LevelSelectorHandler handler = new GameObject ("LevelSelector", typeof(AudioSource), typeof(LevelSelectorHandler)).GetComponent<LevelSelectorHandler> () ;
		handler.ButtonPlay = play ;
		handler.cerveau = cerveau ;
		handler.Textpanel = textpanel ;
		handler.PlaySound = Clip (1f) ;
		handler.LevelSound = Clip (0.5f) ;
		handler.ShareSound = Clip (0.5f) ;
		handler.LeaderboardSound = Clip (0.5f) ;
		handler.BackSound = Clip (0.5f) ;
		return handler ;
	}

	// What a level icon's Button does when clicked.
	public static void Click (int level) {
		// The level must have an icon, 0 to 10 but not 6; otherwise Find gives null and this
		// throws.
		GameObject.Find ("LevelSelector").GetComponent<LevelSelectorHandler> ().ChangeLevel () ;
		GameObject.Find ("Level" + level).GetComponent<levelSelectorScript> ().SelectLevel () ;
	}

	public static void Level5 () {
		SceneManager.LoadScene ("Level5") ;
		// FindGameObjectsWithTag searches for this tag, and the stub's Instantiate copies it to
		// clones.
		new GameObject ("ImageBack3", typeof(Animator), typeof(ImageBack3Level5)).tag = "ImageBack3" ;
	}

	public static Epilepsy10 Level10 (float songLength) {
		SceneManager.LoadScene ("Level10") ;
		// CameraShackScript records this position at Start and returns to it when the shake ends.
		GameObject cam = new GameObject ("Main Camera", typeof(Camera), typeof(AudioSource), typeof(CameraShackScript), typeof(Epilepsy10)) ;
		cam.transform.localPosition = new Vector3 (0f, 0f, -10f) ;
		Epilepsy10 e = cam.GetComponent<Epilepsy10> () ;
		GameObject beats = new GameObject ("BeatDetectors") ;
		// Four detectors share one object and start disabled; the fourth is a BeatDetectorLevel9,
		// so the cast for beat9 holds.
		BeatDetector[] b = new BeatDetector[4] ;
		for (int i = 0 ; i < 4 ; i++) {
			b[i] = (BeatDetector)beats.AddComponent (i < 3 ? typeof(BeatDetector) : typeof(BeatDetectorLevel9)) ;
			b[i].enabled = false ;
		}
		e.beat = b[0] ;
		e.beat2 = b[1] ;
		e.beat3 = b[2] ;
		e.beat9 = (BeatDetectorLevel9)b[3] ;
		GameObject background = new GameObject ("Background", typeof(SpriteRenderer), typeof(Animator)) ;
		e.ImageBackground = background.GetComponent<SpriteRenderer> () ;
		e.imageBackgroundAnim = background.GetComponent<Animator> () ;
		e.imagesBackground = new Sprite[] { new Sprite (), new Sprite (), new Sprite () } ;
		e.cerveau = new GameObject ("Cerveau", typeof(cerveauLevel10)) ;
		e.EpilepsyCat = new GameObject ("EpilepsyCat", typeof(SpriteRenderer)) ;
		e.EpilepsyCat.GetComponent<SpriteRenderer> ().enabled = false ;
		e.particleSquare = Inactive ("ParticleSquare") ;
		e.particleLine = Inactive ("ParticleLine") ;
		e.twister = Inactive ("Twister") ;
		e.SmallText = Inactive ("SmallText") ;
		e.prefabText = Inactive ("Text", typeof(Text)) ;
		e.prefabrectangle = Inactive ("Rectangle") ;
		// The level 10 test expects this object to have one child after 1 s.
		new GameObject ("Ui") ;
		ScoreScript score = new GameObject ("Score", typeof(Text), typeof(ScoreScript)).GetComponent<ScoreScript> () ;
		score.multiplicateurtxt = new GameObject ("Multiplicateur", typeof(Text), typeof(Animator)) ;
		e.ScoreBoard = new GameObject ("ScoreBoard", typeof(Text), typeof(Animator), typeof(ScoreBoardScript)) ;
		e.ScoreBoard.GetComponent<ScoreBoardScript> ().score = score ;
		// Play runs at load time 0, so isPlaying stays true for exactly songLength seconds.
		cam.GetComponent<AudioSource> ().clip = Clip (songLength) ;
		cam.GetComponent<AudioSource> ().Play () ;
		return e ;
	}
}
