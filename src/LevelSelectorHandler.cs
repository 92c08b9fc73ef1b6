/*
 * Runs the level-select menu. Each public method plays its own clip through this object's
 * AudioSource, then acts on scene objects it finds by name: the fader that changes scene, the
 * share and leaderboard objects, and the brain whose children are level entries. goToLevel reads
 * the static levelCible to pick the scene to fade to. Menu music plays on Start and pauses when
 * leaving for a level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectorHandler : MonoBehaviour
{
	/// <summary>
	/// Static, so all instances share one value and it survives scene loads; goToLevel reads it as
	/// the target level number.
	/// </summary>
	public static int levelCible;
	public GameObject ButtonPlay;
	public GameObject cerveau;
	public GameObject Textpanel;
	public AudioClip PlaySound;
	public AudioClip LevelSound;
	public AudioClip ShareSound;
	public AudioClip LeaderboardSound;
	public AudioClip BackSound;

	
	public void ChangeLevel()
	{
		GetComponent<AudioSource>().clip = LevelSound;
		GetComponent<AudioSource>().Play();
	}
	
	void Start()
	{
		// The music object may not exist in this scene, so it is checked before use.
		if(GameObject.Find("MenuSound") != null)
		{
			GameObject.Find("MenuSound").GetComponent<AudioSource>().Play();
		}
	}
	public void Back()
	{
		GetComponent<AudioSource>().clip = BackSound;
		GetComponent<AudioSource>().Play();
		GameObject.Find("Fader").GetComponent<faderScript>().Activate("MainMenu");
	}

	public void DeselectLevel()
	{
		cerveau.GetComponent<BrainLevelSelectorMouvementScript>().DeselectLevel();
		// The loop stops at childCount-1, so the brain's last child is never reset; every other
		// child must carry a levelSelectorScript.
		for(int i = 0; i < cerveau.transform.childCount-1;i++)
		{
			cerveau.transform.GetChild(i).GetComponent<levelSelectorScript>().activated = false;
		}
		Textpanel.GetComponent<texteLevelSelectorScript>().LevelSelected = false;
		// Locks both the Play and BackButton objects and the first child button of each.
		GameObject.Find("Play").GetComponent<Button>().interactable = false;
		GameObject.Find("Play").transform.GetChild(0).GetComponent<Button>().interactable = false;
		GameObject.Find("BackButton").GetComponent<Button>().interactable = false;
		GameObject.Find("BackButton").transform.GetChild(0).GetComponent<Button>().interactable = false;
	}
	public void Share()
	{
		GetComponent<AudioSource>().clip = ShareSound;
		GetComponent<AudioSource>().Play();
		GameObject.Find("Facebook").GetComponent<ShareFacebookScript>().Share();
	}
	void Update()
	{

	}
	public void goToLevel()
	{
		GetComponent<AudioSource>().clip = PlaySound;
		GetComponent<AudioSource>().Play();
		Debug.Log (levelCible);
		// 0 fades to "tuto"; 1 to 5 and 7 to 10 fade to "Level" plus the number, e.g. 3 goes to
		// "Level3". Any other value starts no fade, but the sound still plays and the music still
		// pauses.
		if(levelCible == 0)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("tuto");
		}
		if(levelCible == 1)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level1");
		}
		if(levelCible == 2)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level2");
		}
		if(levelCible == 3)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level3");
		}
		if(levelCible == 4)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level4");
		}
		if(levelCible == 5)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level5");
		}
		if(levelCible == 7)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level7");
		}
		if(levelCible == 8)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level8");
		}
		if(levelCible == 9)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level9");
		}
		if(levelCible == 10)
		{
			GameObject.Find("Fader").GetComponent<faderScript>().Activate("Level10");
		}

		if(GameObject.Find("MenuSound") != null)
		{
			GameObject.Find("MenuSound").GetComponent<AudioSource>().Pause();
		}
	}
	public void OpenLeaderboard()
	{
		GetComponent<AudioSource>().clip = LeaderboardSound;
		GetComponent<AudioSource>().Play();
		// Without a Leaderboard object only the click sound plays.
		if(GameObject.Find ("Leaderboard")!=null)
		{
			GameObject.Find ("Leaderboard").GetComponent<LeaderBoardScript>().ShowLeaderBoard();
		}
	}
}
