using UnityEngine;

/// <summary>
/// The dress-up screen's current selection of each part, kept in step with a loaded outfit by
/// LoadScript's Load messages.
/// </summary>
public class DressUpCanvas : MonoBehaviour {

	public string Accessorie;
	public string Accessorie2;
	public string Backhair;
	public string Bangs;
	public string Bangsline;
	public string Body;
	public string Face;
	public string Arm;
	public string Eye;
	public string Foot;
	public string Shoulder;
	public string Mouse;
	public string Nose;
	public string Leftitem;
	public string Rightitem;
	public string BackAccessorie;
	public string Wall;

	public void LoadAccessorie (string Typed) {
		Accessorie = Typed;
	}

	public void LoadAccessorie2 (string Typed) {
		Accessorie2 = Typed;
	}

	public void LoadBackhair (string Typed) {
		Backhair = Typed;
	}

	public void LoadBangs (string Typed) {
		Bangs = Typed;
	}

	public void LoadBangsline (string Typed) {
		Bangsline = Typed;
	}

	public void LoadBody (string Typed) {
		Body = Typed;
	}

	public void LoadFace (string Typed) {
		Face = Typed;
	}

	// The arm, eye, foot and shoulder selections each follow the left side.
	public void LoadArm (string Typed) {
		Arm = Typed;
	}

	public void LoadEye (string Typed) {
		Eye = Typed;
	}

	public void LoadFoot (string Typed) {
		Foot = Typed;
	}

	public void LoadShoulder (string Typed) {
		Shoulder = Typed;
	}

	public void LoadMouse (string Typed) {
		Mouse = Typed;
	}

	public void LoadNose (string Typed) {
		Nose = Typed;
	}

	public void LoadLeftitem (string Typed) {
		Leftitem = Typed;
	}

	public void LoadRightitem (string Typed) {
		Rightitem = Typed;
	}

	public void LoadBackAccessorie (string Typed) {
		BackAccessorie = Typed;
	}

	public void LoadWall (string Typed) {
		Wall = Typed;
	}
}
