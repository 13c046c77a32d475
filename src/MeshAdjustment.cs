/*
 * Scales an item mesh to a fixed size, sets its mass from the mesh size, and passes the part name
 * on to the icon's ChangePartsIcon.
 */
using UnityEngine;
using System;

public class MeshAdjustment : MonoBehaviour {

	public GameObject IconType;
	private float wantsize = 3.0f;


	public void SendPartsIcon (string Parted) {
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Bounds bounds = mesh.bounds;
		float objectSize;
		if (Parted=="Shoulder"){
			objectSize = Math.Max(bounds.size.x, bounds.size.y)*1.5f;
		} else {
			objectSize = Math.Max(bounds.size.x, bounds.size.y);
		}
		float k = gameObject.transform.localScale.x;
		// Uniform scale that maps the larger bounds side (times 1.5 for Shoulder) to wantsize: a
		// side of 6 at scale 1 gives 0.5.
		gameObject.transform.localScale = new Vector3(k * (wantsize / objectSize),k * (wantsize / objectSize),k * (wantsize / objectSize));
		// Mesh bounds are local, so the mass comes from the unscaled smaller side; for example,
		// 3.2 gives 1.04.
		float m = Math.Min(bounds.size.x, bounds.size.y);
		if (m<2.5) {
			gameObject.GetComponent<Rigidbody2D>().mass=0.98f;
		} else if (m<3) {
			gameObject.GetComponent<Rigidbody2D>().mass=1.02f;
		} else if (m<4) {
			gameObject.GetComponent<Rigidbody2D>().mass=1.04f;
		} else {
			gameObject.GetComponent<Rigidbody2D>().mass=1.05f;
		}
		IconType.SendMessage("ChangePartsIcon",Parted);
	}
}
