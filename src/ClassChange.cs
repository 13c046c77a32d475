/*
 * Swaps this object's SVG icon to the one named after the part, places it for the Shoulder and
 * Wall cases, and resizes it to a fixed world scale.
 */
using UnityEngine;

public class ClassChange : MonoBehaviour {

	private float defaultScale=2.0f;
	// Use this for initialization
	void Start () {

	}
	
	public void ChangePartsIcon (string Parted) {
		var Renderer = gameObject.GetComponent<SVGImporter.SVGRenderer>();
		Renderer.vectorGraphics = Resources.Load<SVGImporter.SVGAsset>( "Icon/Icon"+ Parted);
		if (Parted=="Shoulder"){
			gameObject.transform.localPosition = new Vector3(0,0,0);
		} else if (Parted == "Wall"){
			gameObject.transform.localPosition = new Vector3(5,-6,0);
		}
		Vector3 lossyScale = transform.lossyScale;
		Vector3 originalLocalScale = transform.localScale;
		// Dividing by the lossy scale cancels the parents' scale, so the world scale ends at
		// defaultScale. For example, local 1 under a parent at 0.5 gives 1/0.5*2 = 4.
		transform.localScale = new Vector3((originalLocalScale.x / lossyScale.x) * defaultScale,(originalLocalScale.y / lossyScale.y) *  defaultScale, (originalLocalScale.z / lossyScale.z) * defaultScale);
	}
}
