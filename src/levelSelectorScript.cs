/*
 * Lets a level icon be chosen once the intro is over. SelectLevel acts only while transitionOver
 * is set and the parent brain has no level selected. It then marks the icon, stores its level in
 * the static LevelSelectorHandler.levelCible, tells the brain and the text panel, and makes Play,
 * BackButton and their first children interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelectorScript : MonoBehaviour {

	public bool transitionOver ;
	public bool activated ;
	public int level ;

	// Called by the icon's Button: the mirror of LevelSelectorHandler.DeselectLevel.
	public void SelectLevel()
	{
		// The icon must be a direct child of the object carrying
		// BrainLevelSelectorMouvementScript.
		BrainLevelSelectorMouvementScript cerveau = transform.parent.GetComponent<BrainLevelSelectorMouvementScript> () ;
		if (transitionOver == true && cerveau.LevelSelected == false) {
			activated = true ;
			LevelSelectorHandler.levelCible = level ;
			cerveau.SelectLevel (level) ;
			GameObject.Find ("Textpanel").GetComponent<texteLevelSelectorScript> ().LevelSelected = true ;
			GameObject.Find ("Play").GetComponent<Button> ().interactable = true ;
			GameObject.Find ("Play").transform.GetChild (0).GetComponent<Button> ().interactable = true ;
			GameObject.Find ("BackButton").GetComponent<Button> ().interactable = true ;
			GameObject.Find ("BackButton").transform.GetChild (0).GetComponent<Button> ().interactable = true ;
		}
	}
}
