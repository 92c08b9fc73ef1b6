/*
 * Opens the Facebook share page, with lien escaped as a query value.
 */
using UnityEngine;

public class ShareFacebookScript : MonoBehaviour {

	public string lien ;

	public void Share () {
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString (lien)) ;
	}
}
