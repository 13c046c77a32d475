/*
 * Builds three sets of part objects from saved preferences. Load reads 24 saved strings per set
 * into Type1, Type2 and Type3, then calls MakePrefabs. MakePrefabs clones Original once per slot
 * under parentObject1, 2 or 3, and Part gives each clone its name and part value. Every clone is
 * tagged MYSETPrefabs, and Destroyprefabs finds and removes them by that tag. Calling Load again
 * without Destroyprefabs first adds a second full copy, because MakePrefabs never removes earlier
 * clones.
 */
using UnityEngine;

public class MYSETselect : MonoBehaviour {
	public GameObject Original;
	public GameObject parentObject1;
	public GameObject parentObject2;
	public GameObject parentObject3;
	/// <summary>
	/// Holds clone references while MakePrefabs runs. All three loops write the same slots, so
	/// afterwards it refers only to the Type3 clones.
	/// </summary>
	private GameObject[] prefabs;
	/// <summary>
	/// Filled by Destroyprefabs from the tag search.
	/// </summary>
	private GameObject[] desprefabs;
	/// <summary>
	/// Part names by slot. MakePrefabs indexes it with the same i as each Type array, so it needs
	/// at least that many entries.
	/// </summary>
	public string[] Part;
	/// <summary>
	/// Saved value per slot for set 1. Load writes indices 0 to 23, so this array must already hold
	/// at least 24 entries.
	/// </summary>
	public string[] Type1;
	public string[] Type2;
	public string[] Type3;

	/// <summary>
	/// A key that was never saved returns an empty string, and that empty value is still sent to
	/// Spritechange. The slot order here, from Accessorie at 0 to Center at 23, must line up with
	/// the order of Part.
	/// </summary>
	public void Load(){
		Type1 [0] = PlayerPrefs.GetString ("Accessorie1");
		Type1 [1] = PlayerPrefs.GetString ("Accessorie21");
		Type1 [2] = PlayerPrefs.GetString ("BackAccessorie1");
		Type1 [3] = PlayerPrefs.GetString ("Backhair1");
		Type1 [4] = PlayerPrefs.GetString ("Bangs1");
		Type1 [5] = PlayerPrefs.GetString ("Bangsline1");
		Type1 [6] = PlayerPrefs.GetString ("Body1");
		Type1 [7] = PlayerPrefs.GetString ("Face1");
		Type1 [8] = PlayerPrefs.GetString ("Leftarm1");
		Type1 [9] = PlayerPrefs.GetString ("Lefteye1");
		Type1 [10] = PlayerPrefs.GetString ("Leftfoot1");
		Type1 [11] = PlayerPrefs.GetString ("Leftknee1");
		Type1 [12] = PlayerPrefs.GetString ("Leftshoulder1");
		Type1 [13] = PlayerPrefs.GetString ("Leftitem1");
		Type1 [14] = PlayerPrefs.GetString ("Mouse1");
		Type1 [15] = PlayerPrefs.GetString ("Nose1");
		Type1 [16] = PlayerPrefs.GetString ("Rightarm1");
		Type1 [17] = PlayerPrefs.GetString ("Righteye1");
		Type1 [18] = PlayerPrefs.GetString ("Rightfoot1");
		Type1 [19] = PlayerPrefs.GetString ("Rightknee1");
		Type1 [20] = PlayerPrefs.GetString ("Rightshoulder1");
		Type1 [21] = PlayerPrefs.GetString ("Rightitem1");
		Type1 [22] = PlayerPrefs.GetString ("Wall1");
		Type1 [23] = PlayerPrefs.GetString ("Center1");

		// The same 24 slots for set 2, read from keys ending in 2.
		Type2 [0] = PlayerPrefs.GetString ("Accessorie2");
		Type2 [1] = PlayerPrefs.GetString ("Accessorie22");
		Type2 [2] = PlayerPrefs.GetString ("BackAccessorie2");
		Type2 [3] = PlayerPrefs.GetString ("Backhair2");
		Type2 [4] = PlayerPrefs.GetString ("Bangs2");
		Type2 [5] = PlayerPrefs.GetString ("Bangsline2");
		Type2 [6] = PlayerPrefs.GetString ("Body2");
		Type2 [7] = PlayerPrefs.GetString ("Face2");
		Type2 [8] = PlayerPrefs.GetString ("Leftarm2");
		Type2 [9] = PlayerPrefs.GetString ("Lefteye2");
		Type2 [10] = PlayerPrefs.GetString ("Leftfoot2");
		Type2 [11] = PlayerPrefs.GetString ("Leftknee2");
		Type2 [12] = PlayerPrefs.GetString ("Leftshoulder2");
		Type2 [13] = PlayerPrefs.GetString ("Leftitem2");
		Type2 [14] = PlayerPrefs.GetString ("Mouse2");
		Type2 [15] = PlayerPrefs.GetString ("Nose2");
		Type2 [16] = PlayerPrefs.GetString ("Rightarm2");
		Type2 [17] = PlayerPrefs.GetString ("Righteye2");
		Type2 [18] = PlayerPrefs.GetString ("Rightfoot2");
		Type2 [19] = PlayerPrefs.GetString ("Rightknee2");
		Type2 [20] = PlayerPrefs.GetString ("Rightshoulder2");
		Type2 [21] = PlayerPrefs.GetString ("Rightitem2");
		Type2 [22] = PlayerPrefs.GetString ("Wall2");
		Type2 [23] = PlayerPrefs.GetString ("Center2");

		// The same 24 slots for set 3, read from keys ending in 3.
		Type3 [0] = PlayerPrefs.GetString ("Accessorie3");
		Type3 [1] = PlayerPrefs.GetString ("Accessorie23");
		Type3 [2] = PlayerPrefs.GetString ("BackAccessorie3");
		Type3 [3] = PlayerPrefs.GetString ("Backhair3");
		Type3 [4] = PlayerPrefs.GetString ("Bangs3");
		Type3 [5] = PlayerPrefs.GetString ("Bangsline3");
		Type3 [6] = PlayerPrefs.GetString ("Body3");
		Type3 [7] = PlayerPrefs.GetString ("Face3");
		Type3 [8] = PlayerPrefs.GetString ("Leftarm3");
		Type3 [9] = PlayerPrefs.GetString ("Lefteye3");
		Type3 [10] = PlayerPrefs.GetString ("Leftfoot3");
		Type3 [11] = PlayerPrefs.GetString ("Leftknee3");
		Type3 [12] = PlayerPrefs.GetString ("Leftshoulder3");
		Type3 [13] = PlayerPrefs.GetString ("Leftitem3");
		Type3 [14] = PlayerPrefs.GetString ("Mouse3");
		Type3 [15] = PlayerPrefs.GetString ("Nose3");
		Type3 [16] = PlayerPrefs.GetString ("Rightarm3");
		Type3 [17] = PlayerPrefs.GetString ("Righteye3");
		Type3 [18] = PlayerPrefs.GetString ("Rightfoot3");
		Type3 [19] = PlayerPrefs.GetString ("Rightknee3");
		Type3 [20] = PlayerPrefs.GetString ("Rightshoulder3");
		Type3 [21] = PlayerPrefs.GetString ("Rightitem3");
		Type3 [22] = PlayerPrefs.GetString ("Wall3");
		Type3 [23] = PlayerPrefs.GetString ("Center3");
		// Load both reads and builds, so one call gives a full rebuild.
		MakePrefabs ();
	}
	/// <summary>
	/// For slot i of set n, the clone gets Part[i] and Typen[i]. For example, slot 6 of set 2 is
	/// named Part[6] and receives the value saved under Body2.
	/// </summary>
	public void MakePrefabs(){
		// Sized from Type1 only, and the later loops reuse these slots by index.
		System.Array.Resize(ref prefabs, Type1.Length);
		for(int i=0;i<Type1.Length;i++){
			prefabs[i] = Instantiate(Original) as GameObject;
			prefabs[i].transform.SetParent(parentObject1.transform);
			prefabs [i].SetActive (true);
			// SendMessage calls every method of this name on the clone's components. The part name
			// is sent first, then the saved value through Spritechange.
			prefabs[i].SendMessage("SendPart",Part[i]);
			prefabs[i].SendMessage("Spritechange",Type1[i]);
			// Destroyprefabs uses this tag to find every clone from all three sets.
			prefabs[i].tag="MYSETPrefabs";
			prefabs [i].name = Part [i];
		}
		for(int i=0;i<Type2.Length;i++){
			prefabs[i] = Instantiate(Original) as GameObject;
			prefabs[i].transform.SetParent(parentObject2.transform);
			prefabs [i].SetActive (true);
			prefabs[i].SendMessage("SendPart",Part[i]);
			prefabs[i].SendMessage("Spritechange",Type2[i]);
			prefabs[i].tag="MYSETPrefabs";
			prefabs [i].name = Part [i];
		}
		for(int i=0;i<Type3.Length;i++){
			prefabs[i] = Instantiate(Original) as GameObject;
			prefabs [i].transform.SetParent (parentObject3.transform);
			prefabs [i].SetActive (true);
			prefabs [i].SendMessage ("SendPart",Part[i]);
			prefabs [i].SendMessage ("Spritechange", Type3 [i]);
			prefabs [i].tag = "MYSETPrefabs";
			prefabs [i].name = Part [i];
		}
	}
	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so a clone deactivated elsewhere is not
	/// removed. Destroy takes effect at the end of the current frame.
	/// </summary>
	public void Destroyprefabs(){
		desprefabs = GameObject.FindGameObjectsWithTag ("MYSETPrefabs");
		for (int i=0;i<desprefabs.Length;i++){
			// Clears the vector graphic, mesh and material references on each clone before it is
			// destroyed.
			desprefabs [i].GetComponent<SVGImporter.SVGRenderer> ().vectorGraphics = null;
			desprefabs [i].GetComponent<MeshFilter> ().mesh = null;
			desprefabs [i].GetComponent<MeshRenderer> ().material = null;
			Destroy(desprefabs [i]);
			// Drops this array's reference to the destroyed object.
			desprefabs [i] = null;
		}
	}
}
