using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Plays the menu as the engine would, clicks the level given (default 10), then builds and plays the scene it loads.
int level = args.Length > 0 ? int.Parse (args[0]) : 10 ;
LevelSelectorHandler menu = Scenes.Menu () ;
Engine.Run (3.5f) ;
Scenes.Click (level) ;
Engine.Run (2f) ;
BrainLevelSelectorMouvementScript brain = menu.cerveau.GetComponent<BrainLevelSelectorMouvementScript> () ;
System.Console.WriteLine ("levelCible: " + LevelSelectorHandler.levelCible + "; brain at " + menu.cerveau.GetComponent<RectTransform> ().anchoredPosition + ", heading to " + brain.positionsLevel[LevelSelectorHandler.levelCible]) ;
menu.goToLevel () ;
while (SceneManager.GetActiveScene ().name == "LevelSelector") {
	Engine.Frame (1f / 60f) ;
}
string scene = SceneManager.GetActiveScene ().name ;
System.Console.WriteLine ("Scene loaded: " + scene) ;
if (scene == "Level5") {
	Scenes.Level5 () ;
	Engine.Run (3f) ;
	foreach (GameObject image in GameObject.FindGameObjectsWithTag ("ImageBack3")) {
		System.Console.WriteLine (image.name + ": scale " + image.transform.localScale.x.ToString ("F3") + ", turns " + (image.GetComponent<Animator> ().GetBool ("right") ? "right" : "left")) ;
	}
}
if (scene == "Level10") {
	Epilepsy10 e = Scenes.Level10 (140f) ;
	ScoreScript score = e.ScoreBoard.GetComponent<ScoreBoardScript> ().score ;
	// A note hit every half second, as the beat detectors' notes would score.
	for (int frame = 1 ; e.ScoreBoard.GetComponent<Animator> ().GetBool ("activate") == false ; frame++) {
		if (frame % 30 == 0) {
			score.AddPoints (100, frame / 30 % 4) ;
		}
		Engine.Frame (1f / 60f) ;
	}
	System.Console.WriteLine ("Score board shown at " + Time.timeSinceLevelLoad.ToString ("F2") + " s:\n" + e.ScoreBoard.GetComponent<Text> ().text) ;
}
