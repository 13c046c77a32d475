/*
 * Opens the configured URL through Unity when OpenURL is invoked.
 */
using UnityEngine;

public class OpenWeb : MonoBehaviour {
	public string URL;
	public void OpenURL(){
		Application.OpenURL (URL);
	}
}
