/*
 * Drives the game scripts through the stub engine. Each test builds a scene with Scenes, advances
 * it with Engine.Run or Engine.Frame in 1/60 s steps, and asserts on component fields, scene names
 * or captured console output. Times are mostly paired just before and just after an expected
 * change, so that each pair brackets the moment. LevelSelectorHandler.levelCible is static game
 * state that LoadScene does not reset, so its value can carry over from one test to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// Find skips inactive objects and gives null when nothing matches, so a missing name ends the
	/// test with a NullReferenceException.
	/// </summary>
	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> () ;

	static string Scene () => SceneManager.GetActiveScene ().name ;

	/// <summary>
	/// In the menu the only object named Cerveau is the brain; its children are the ten icons, then
	/// Titre.
	/// </summary>
	static Transform Brain () => GameObject.Find ("Cerveau").transform ;

	/// <summary>
	/// The order is Play, its child, BackButton, its child: the four that SelectLevel makes
	/// interactable.
	/// </summary>
	static bool[] Buttons () {
		Transform play = GameObject.Find ("Play").transform, back = GameObject.Find ("BackButton").transform ;
		return new[] { play.GetComponent<Button> ().interactable, play.GetChild (0).GetComponent<Button> ().interactable, back.GetComponent<Button> ().interactable, back.GetChild (0).GetComponent<Button> ().interactable } ;
	}

	/// <summary>
	/// 3.1 s is past the point where the first test sees transitionOver turn on, so the icons
	/// accept clicks after this.
	/// </summary>
	static LevelSelectorHandler MenuAfterIntro () {
		LevelSelectorHandler menu = Scenes.Menu () ;
		Engine.Run (3.1f) ;
		return menu ;
	}

	[Fact]
	public void IntroEndsWithBlackIconsReadyAndAWhiteBrain () {
		Scenes.Menu () ;
		Engine.Run (2.9f) ;
		Assert.False (Get<levelSelectorScript> ("Level0").transitionOver) ;
		Engine.Run (0.2f) ;
		// childCount is 11, ten icons plus Titre added last, so i runs from 0 to 9 and leaves
		// Titre out.
		for (int i = 0 ; i < Brain ().childCount - 1 ; i++) {
			Transform icon = Brain ().GetChild (i) ;
			Assert.False (icon.GetComponent<CrazyImageScript> ().enabled) ;
			Assert.Equal (Color.black, icon.GetComponent<Image> ().color) ;
			Assert.True (icon.GetComponent<levelSelectorScript> ().transitionOver) ;
		}
		Assert.Equal (Color.white, Brain ().GetComponent<Image> ().color) ;
	}

	[Fact]
	public void SelectingALevelTurnsTheMenuTowardsIt () {
		Scenes.Menu () ;
		// A click at 1 s comes before transitionOver is set, so SelectLevel's guard ignores it.
		Engine.Run (1f) ;
		Scenes.Click (3) ;
		Assert.False (Get<levelSelectorScript> ("Level3").activated) ;
		Assert.False (Brain ().GetComponent<BrainLevelSelectorMouvementScript> ().LevelSelected) ;
		Engine.Run (2.1f) ;
		Scenes.Click (3) ;
		// This click, made while level 3 is selected, is expected to leave levelCible at 3 and
		// Level5 not activated.
		Scenes.Click (5) ;
		Engine.Run (2f) ;
		Assert.Equal (3, LevelSelectorHandler.levelCible) ;
		Assert.True (Get<levelSelectorScript> ("Level3").activated) ;
		Assert.False (Get<levelSelectorScript> ("Level5").activated) ;
		// Near -180 is positionsLevel[3], which Scenes.Menu sets to -60 times 3.
		Assert.InRange (Brain ().GetComponent<RectTransform> ().anchoredPosition.x, -181f, -179f) ;
		Assert.InRange (Brain ().localScale.x, 2.19f, 2.2f) ;
		Assert.True (Get<texteLevelSelectorScript> ("Textpanel").LevelSelected) ;
		// From 0, Lerp by 0.05 a frame gives 1 - 0.95^120 after 120 frames, about 0.998.
		Assert.InRange (Get<Transform> ("Textpanel").localScale.x, 0.99f, 1f) ;
		Assert.All (Buttons (), Assert.True) ;
	}

	[Fact]
	public void DeselectingUndoesTheSelection () {
		LevelSelectorHandler menu = MenuAfterIntro () ;
		Scenes.Click (3) ;
		Engine.Run (2f) ;
		menu.DeselectLevel () ;
		Engine.Run (2f) ;
		Assert.False (Get<levelSelectorScript> ("Level3").activated) ;
		// Back near 210, the brain's starting anchoredPosition in Scenes.Menu.
		Assert.InRange (Brain ().GetComponent<RectTransform> ().anchoredPosition.x, 209f, 211f) ;
		Assert.InRange (Brain ().localScale.x, 1.3f, 1.31f) ;
		Assert.False (Get<texteLevelSelectorScript> ("Textpanel").LevelSelected) ;
		Assert.All (Buttons (), Assert.False) ;
		Scenes.Click (5) ;
		// Once the selection is undone, a new click is accepted again.
		Assert.Equal (5, LevelSelectorHandler.levelCible) ;
	}

	/// <summary>
	/// Returns the scene name 1.1 s after goToLevel, which is past faderScript's one-second fade.
	/// </summary>
	static string Play (int level) {
		LevelSelectorHandler menu = MenuAfterIntro () ;
		Scenes.Click (level) ;
		menu.goToLevel () ;
		Engine.Run (0.5f) ;
		Assert.Equal ("LevelSelector", Scene ()) ;
		// faderScript sets alpha to the time since Activate, so about 0.5 after 30 frames means
		// the fade is expected to start with goToLevel.
		Assert.InRange (Get<Image> ("Fader").color.a, 0.45f, 0.55f) ;
		Assert.False (Get<AudioSource> ("MenuSound").isPlaying) ;
		// 0.6 s more takes the fader's timer past 1, so LoadScene has run by now.
		Engine.Run (0.6f) ;
		return Scene () ;
	}

	[Fact]
	public void PlayFadesIntoTheLevelAndPausesTheMusic () {
		Assert.Equal ("tuto", Play (0)) ;
		Assert.Equal ("Level10", Play (10)) ;
		LevelSelectorHandler menu = MenuAfterIntro () ;
		Assert.True (Get<AudioSource> ("MenuSound").isPlaying) ;
		// Level 6 has no icon in Scenes.Menu; goToLevel is expected to pause the music but stay in
		// the menu.
		LevelSelectorHandler.levelCible = 6 ;
		menu.goToLevel () ;
		Engine.Run (2f) ;
		Assert.Equal ("LevelSelector", Scene ()) ;
		Assert.False (Get<AudioSource> ("MenuSound").isPlaying) ;
	}

	[Fact]
	public void ShareLeaderboardAndBack () {
		System.IO.StringWriter output = new System.IO.StringWriter () ;
		// The stub's OpenURL and ShowLeaderboardUI lines land in this writer.
		System.Console.SetOut (output) ;
		LevelSelectorHandler menu = Scenes.Menu () ;
		menu.Share () ;
		menu.OpenLeaderboard () ;
		GameObject.Find ("Leaderboard").SetActive (false) ;
		// With Leaderboard inactive, this call is expected to print nothing, so only one
		// ShowLeaderboardUI line appears.
		menu.OpenLeaderboard () ;
		// EscapeDataString turns each colon and slash of lien into %3A and %2F.
		Assert.Equal ("Application.OpenURL: https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fexample.com%2Fgame\nSocial.ShowLeaderboardUI\n", output.ToString ()) ;
		menu.Back () ;
		Engine.Run (1.1f) ;
		// 1.1 s outlasts the one-second fade that comes before the load.
		Assert.Equal ("MainMenu", Scene ()) ;
	}

	[Fact]
	public void Level5BackgroundLeavesEightShrinkingImages () {
		Scenes.Level5 () ;
		// The stub's Instantiate copies the tag, so clones of the single tagged image are found
		// too, in creation order.
		Engine.Run (5f) ;
		GameObject[] images = GameObject.FindGameObjectsWithTag ("ImageBack3") ;
		Assert.Equal (8, images.Length) ;
		for (int i = 0 ; i < 8 ; i++) {
			Assert.Equal (System.MathF.Pow (0.9f, i), images[i].transform.localScale.x, 4) ;
			Assert.Equal (i, images[i].transform.localPosition.z) ;
			Assert.True (images[i].GetComponent<Animator> ().enabled) ;
			Assert.Equal (i % 2 == 1, images[i].GetComponent<Animator> ().GetBool ("right")) ;
		}
	}

	[Fact]
	public void Level10CuesFireAtTheirThresholds () {
		// The checks fall at cumulative times of 1, 21.9/22.1, 41.9/42.1, 52.1, 72.1, 73.1,
		// 112.9/113.4 and 149.9/150.1 s, all before the 200 s song ends.
		Epilepsy10 e = Scenes.Level10 (200f) ;
		Animator board = e.ScoreBoard.GetComponent<Animator> () ;
		Engine.Run (1f) ;
		Assert.Equal (1, GameObject.Find ("Ui").transform.childCount) ;
		Engine.Run (20.9f) ;
		Assert.True (e.beat.enabled && e.beat9.enabled && !e.beat2.enabled) ;
		Assert.False (e.ChangeBackground) ;
		Engine.Run (0.2f) ;
		Assert.True (e.ChangeBackground) ;
		Engine.Run (19.8f) ;
		Assert.False (e.cerveau.GetComponent<cerveauLevel10> ().activated) ;
		Engine.Run (0.2f) ;
		Assert.True (e.cerveau.GetComponent<cerveauLevel10> ().activated) ;
		Assert.True (e.imageBackgroundAnim.GetBool ("speed")) ;
		Engine.Run (10f) ;
		// While shake is above 0, CameraShackScript moves localPosition by up to 0.2 around (0, 0,
		// -10); afterwards it restores that position.
		Assert.NotEqual (0f, e.transform.localPosition.x) ;
		Assert.True (e.EpilepsyCat.GetComponent<SpriteRenderer> ().enabled) ;
		Engine.Run (20f) ;
		Assert.Equal (0f, e.transform.localPosition.x) ;
		Assert.False (e.EpilepsyCat.GetComponent<SpriteRenderer> ().enabled) ;
		int sizeChanges = 0 ;
		// Counts the frames, over one second of 60 frames, in which orthographicSize changed.
		for (int i = 0 ; i < 60 ; i++) {
			float size = e.GetComponent<Camera> ().orthographicSize ;
			Engine.Frame (1f / 60f) ;
			sizeChanges += e.GetComponent<Camera> ().orthographicSize != size ? 1 : 0 ;
		}
		Assert.InRange (sizeChanges, 1, 2) ;
		Engine.Run (39.8f) ;
		// Rectangle(Clone) is the name the stub's Instantiate gives copies of the inactive
		// Rectangle prefab.
		Assert.Null (GameObject.Find ("Rectangle(Clone)")) ;
		Engine.Run (0.5f) ;
		Assert.NotNull (GameObject.Find ("Rectangle(Clone)")) ;
		Engine.Run (36.5f) ;
		Assert.False (board.GetBool ("activate")) ;
		Engine.Run (0.2f) ;
		Assert.True (board.GetBool ("activate")) ;
	}

	[Fact]
	public void ScoreBoardShowsOnceWhenTheSongEnds () {
		// The 100 s clip plays from time 0, so the stub AudioSource stops at 100 s, between the
		// checks at 99.9 and 100.1 s.
		Epilepsy10 e = Scenes.Level10 (100f) ;
		Engine.Run (1f) ;
		e.ScoreBoard.GetComponent<ScoreBoardScript> ().score.AddPoints (500, 2) ;
		Engine.Run (98.9f) ;
		Assert.False (e.ScoreBoard.GetComponent<Animator> ().GetBool ("activate")) ;
		Engine.Run (0.2f) ;
		Assert.True (e.ScoreBoard.GetComponent<Animator> ().GetBool ("activate")) ;
		// Points added after the board appears are expected to be absent from its text, which
		// keeps the first 500.
		e.ScoreBoard.GetComponent<ScoreBoardScript> ().score.AddPoints (500, 2) ;
		Engine.Run (60f) ;
		Assert.Equal ("Score : 500\nBest multiplier : x2\nNotes : 0 / 0 / 1 / 0", e.ScoreBoard.GetComponent<Text> ().text) ;
	}

	[Fact]
	public void AddPointsScoresAtTheOldMultiplierAndFlashesEveryTwentieth () {
		ScoreScript score = Scenes.Level10 (200f).ScoreBoard.GetComponent<ScoreBoardScript> ().score ;
		Animator flash = score.multiplicateurtxt.GetComponent<Animator> () ;
		Engine.Frame (1f / 60f) ;
		score.AddPoints (10, 3) ;
		Assert.Equal (10, score.points) ;
		for (int i = 0 ; i < 17 ; i++) {
			score.AddPoints (10, 0) ;
		}
		Assert.False (flash.GetBool ("activate")) ;
		// This is the nineteenth note; from a start of 1, nineteen notes bring the multiplier to
		// 20 and turn the flash on.
		score.AddPoints (10, 0) ;
		Assert.True (flash.GetBool ("activate")) ;
		Assert.Equal (" x20", score.multiplicateurtxt.GetComponent<Text> ().text) ;
		Engine.Run (1.6f) ;
		Assert.False (flash.GetBool ("activate")) ;
		score.ResetMultiplicateur () ;
		score.AddPoints (10, 1) ;
		// The first 19 notes score 10 each at the multiplier before their own increase: 10 ×
		// (1+…+19) = 1900. After the reset, one more note at x1 adds 10, giving 1910.
		Assert.Equal (1910, score.points) ;
		Assert.Equal (2, score.multiplicateur) ;
		Assert.Equal (20, score.BestMultiplicateur) ;
		// The second argument counts a note at that index: 0 was used eighteen times, 1 once and 3
		// once.
		Assert.Equal (new[] { 18, 1, 0, 1 }, score.notes) ;
	}
}
