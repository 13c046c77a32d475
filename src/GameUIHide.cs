/*
 * Toggles this panel between anchored x 0 and -380 on each UIUpDown call; Mode records which side
 * it is on.
 */
using UnityEngine;
using DG.Tweening;

public class GameUIHide : MonoBehaviour {

	public bool Mode;

	// Use this for initialization
	void Start () {
	
	}
	
	public void UIUpDown () {
		if (!Mode) {
			gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0,0), 0.2f);
			Mode = true;
		} else {
			gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-380,0), 0.2f);
			Mode = false;
		}
	}


}
