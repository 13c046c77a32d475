using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the root of each stage prefab: it shows the prizes that GameOperation hands over and runs
/// the crane for one play, calling the GameMaster back as it goes.
/// </summary>
public class StageOperation : MonoBehaviour {

	public GameObject Crane;
	public GameObject[] Prizes;
	public float CraneSpeed;
	public float DropDepth;

	GameObject[] GameMaster;

	public string[] PickupClass;
	public string[] PickupType;
	public string[] PickupParts;
	public string[] PickupColor;
	public string[] PickupItem;

	private Vector3 CraneStart;
	private bool Moving;

	// Use this for initialization
	void Start () {
		GameMaster = GameObject.FindGameObjectsWithTag("GameMaster");
		GameMaster[0].SendMessage("GetRewardsNumber",Prizes.Length);
	}

	public void SendClass (string[] Classed) {
		PickupClass = Classed;
	}

	public void SendType (string[] Typed) {
		PickupType = Typed;
	}

	public void SendParts (string[] Parted) {
		PickupParts = Parted;
	}

	public void SendColor (string[] Colored) {
		PickupColor = Colored;
	}

	public void SendItem (string[] Itemed) {
		PickupItem = Itemed;
	}

	/// <summary>
	/// The graphic goes first, since MeshAdjustment measures the mesh that it gives.
	/// </summary>
	public void TextureSet () {
		for (int i=0; i<Prizes.Length; i++) {
			Prizes[i].GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = Resources.Load<SVGImporter.SVGAsset>("SVG/" + PickupItem[i]);
			Prizes[i].SendMessage("GetItemName",PickupItem[i]);
			Prizes[i].SendMessage("SendPartsIcon",PickupParts[i]);
		}
	}

	public void GameMove () {
		CraneStart = Crane.transform.position;
		Moving = true;
		GameMaster[0].SendMessage("UFOMoveSEON");
	}

	// Update is called once per frame
	void Update () {
		if (Moving) {
			Crane.transform.localPosition += new Vector3(CraneSpeed * Time.deltaTime,0,0);
		}
	}

	public void GameStop () {
		Moving = false;
		StartCoroutine(CraneAction());
	}

	/// <summary>
	/// The crane slows to a stop, drops, rises and goes back; grabbing is left to the physics.
	/// </summary>
	IEnumerator CraneAction () {
		GameMaster[0].SendMessage("UFOSESlowing");
		yield return new WaitForSeconds(1.0f);
		GameMaster[0].SendMessage("UFOSESlow");
		iTween.MoveTo(Crane,iTween.Hash("y",CraneStart.y - DropDepth,"time",1.5f));
		yield return new WaitForSeconds(1.5f);
		GameMaster[0].SendMessage("UFOSEFast");
		iTween.MoveTo(Crane,iTween.Hash("y",CraneStart.y,"time",1.0f));
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(Crane,iTween.Hash("x",CraneStart.x,"y",CraneStart.y,"time",1.0f));
		yield return new WaitForSeconds(1.0f);
		GameMaster[0].SendMessage("UFOSENormal");
		GameMaster[0].SendMessage("ActionEnd");
		GameMaster[0].SendMessage("GameCanUse");
	}
}
