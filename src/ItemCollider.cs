/*
 * Unlocks a reward item when it hits an object tagged GetWall, then plays a pickup animation. The
 * unlock is stored under the PlayerPrefs key "Unlock" plus ItemName, which
 * GameOperation.RewardsRoad reads to drop that row from later draws. The sound cue goes to the
 * root of the first object tagged GameMaster.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ItemCollider : MonoBehaviour {

	GameObject[] GameMaster;

	public GameObject CFX4HitPow;
	public string ItemName;
	public ParticleSystem ParticleConfetti;

	private Color color;

	private SVGImporter.SVGRenderer Renderer;

	public SVGImporter.SVGRenderer SVGOption;
	public SVGImporter.SVGRenderer SVGIconType;
	public SVGImporter.SVGRenderer SVGTypeWall;

	// Use this for initialization
	void Start () {
		color = GetComponent<SVGImporter.SVGRenderer>().color;
		Renderer = gameObject.GetComponent<SVGImporter.SVGRenderer>();
		// At least one object tagged GameMaster must exist, because OnCollisionEnter2D uses index
		// 0.
		GameMaster = GameObject.FindGameObjectsWithTag("GameMaster");
		ParticleConfetti.Stop();
	}
	
	public void GetItemName(string Name) {
		ItemName = Name;
	}

	void OnCollisionEnter2D (Collision2D other) {
		
		if (other.gameObject.tag == "GetWall") {
			PlayerPrefs.SetInt("Unlock" +ItemName, 1);
			GameMaster[0].transform.root.gameObject.SendMessage("GetSEON");
			Debug.Log("Unlock" +ItemName);
			StartCoroutine("GetMotion");
		}
	}

	IEnumerator GetMotion () {
		// The scales are relative to the x scale at the hit: 2 becomes 2.5, then 4.5.
		float DefaultScale = gameObject.transform.localScale.x;
		// Physics is frozen first so the rigidbody does not move the item while the tweens run.
		gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
		gameObject.GetComponent<PolygonCollider2D>().enabled = false;
		gameObject.GetComponent<Rigidbody2D>().simulated = false;
		gameObject.transform.rotation = Quaternion.Euler(0,0,-90);
		gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-900,0), 0f);

		iTween.ScaleTo (gameObject,iTween.Hash("x",DefaultScale*1.25f,"y",DefaultScale*1.25f,"z",DefaultScale*1.25f,"delay",0f,"easetype","easeInOutElastic"));
		yield return new WaitForSeconds (0.2f);
		Renderer.sortingLayerName="Default";
		SVGOption.sortingLayerName="Default";
		SVGIconType.sortingLayerName="Default";
		SVGTypeWall.sortingLayerName="Default";

		float Posy = gameObject.transform.localPosition.y;
		// The former y position becomes the new x.
		gameObject.transform.localPosition = new Vector3(Posy,0,0);
		ParticleConfetti.Play();
		iTween.ScaleTo (gameObject,iTween.Hash("x",DefaultScale*2.25f,"y",DefaultScale*2.25f,"z",DefaultScale*2.25f,"time",0.5f));

		iTween.MoveTo (gameObject,iTween.Hash("x",0,"time",0.5f));
		CFX4HitPow.SetActive(true);
		
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (gameObject,iTween.Hash("x",50,"time",1f));
	}

	/// <summary>
	/// Keeps the RGB read in Start and replaces only the alpha.
	/// </summary>
	void SetValue(float alpha){
		gameObject.GetComponent<SVGImporter.SVGRenderer>().color = new Color(color.r,color.g,color.b,alpha);
	}

}
