/*
 * Runs one stage of a prize game. It keeps a table of reward rows, drops the rows that are already
 * unlocked, picks RewardsNumber of them at random for the current stage prefab, and hands them
 * over by SendMessage. A stage lasts ChangeTime seconds, counted from a start time saved in
 * PlayerPrefs. On start-up, a stage that has not expired is reloaded with its saved picks;
 * otherwise a new stage is drawn. Each Move spends one CRPoint, PointBuy turns one ADPoint into
 * three CRPoint, and both counts are saved. Other calls drive the move button, the pop-up and the
 * pitch of the looping sound.
 */
using UnityEngine;
using System;
using System.Collections;
using DG.Tweening;
using System.Linq;

public class GameOperation : MonoBehaviour {

	public GameObject UI;
	public GameObject Stage;
	public GameObject TimeGauge;
	public GameObject PopUp;
	public GameObject MOVIE;
	public GameObject TimesText;
	public GameObject MoveButtom;
	public AudioClip UFOMoveSE;
	public AudioClip GETSE;
	private AudioSource UFOaudioSource;
	private AudioSource GETaudioSource;

	/// <summary>
	/// Range 0 to 3. ADPointDrow lights that many of the three icons, and StageChange refills it to
	/// 3.
	/// </summary>
	public int ADPoint;
	public int CRPoint;

	/// <summary>
	/// Exclusive upper bound for the random stage number: with 4, StageChange loads Stage 1, 2 or
	/// 3.
	/// </summary>
	public int StageType;

	/// <summary>
	/// Number of picks per stage. Both wait coroutines stall while it is 0, so GetRewardsNumber
	/// must set a positive value.
	/// </summary>
	public int RewardsNumber;

	/// <summary>
	/// Stage length in seconds, compared against the wall-clock time since dt1.
	/// </summary>
	public float ChangeTime;
	/// <summary>
	/// Seconds shown on the gauge. Update counts it up once per second of frame time, not from the
	/// clock.
	/// </summary>
	public float Nowtime;
	private float timeleft;
	/// <summary>
	/// The five Rewards arrays are parallel: index i in each describes the same row, so every
	/// insert or removal must touch all five.
	/// </summary>
	public string[] RewardsClass;
	public string[] RewardsType;
	public string[] RewardsParts;
	public string[] RewardsColor;
	public string[] RewardsItem;
	/// <summary>
	/// Parallel arrays holding the current stage's picks, sized to RewardsNumber by
	/// GetRewardsNumber.
	/// </summary>
	public string[] PickupClass;
	public string[] PickupType;
	public string[] PickupParts;
	public string[] PickupColor;
	public string[] PickupItem;

	private string Class;
	private string Part;
	private string Type;
	/// <summary>
	/// Number of rows SetColor has appended so far.
	/// </summary>
	private int PartsNumber;
	private int[] ItemNumberList;

	public SVGImporter.SVGRenderer ADPoint1;
	public SVGImporter.SVGRenderer ADPoint2;
	public SVGImporter.SVGRenderer ADPoint3;

	/// <summary>
	/// dt1 is the stage start, saved as a ToBinary string under "dt1". dt2 holds the current time
	/// while elapsed time is measured.
	/// </summary>
	public DateTime dt1;
	public DateTime dt2;

	/// <summary>
	/// GameCan gates Move and Stop. TouchDown records that a Move happened, so Stop acts only after
	/// one.
	/// </summary>
	public bool GameCan;
	public bool Countdown;
	private bool TouchDown;
	// Use this for initialization
	void Start () {
		UFOaudioSource = gameObject.AddComponent<AudioSource>();

		// The loop starts at pitch 0 and is heard only once a UFOSE method raises the pitch.
		UFOaudioSource.loop = true;
		UFOaudioSource.clip = UFOMoveSE;
		UFOaudioSource.volume = 0.03f;
		UFOaudioSource.pitch = 0;
		UFOaudioSource.Play();
		GETaudioSource = gameObject.AddComponent<AudioSource>();
		GETaudioSource.clip = GETSE;
		GETaudioSource.volume = 0.1f;

		StartCoroutine(DeltaStart());
	}

	public void GetRewardsNumber(int Number) {
		// A nonzero count also releases WaitLoad or WaitDataLoad, which poll this field. Resize
		// keeps the existing entries and pads the rest with null.
		RewardsNumber = Number;
		Array.Resize(ref PickupClass,RewardsNumber);
		Array.Resize(ref PickupType,RewardsNumber);
		Array.Resize(ref PickupParts,RewardsNumber);
		Array.Resize(ref PickupColor,RewardsNumber);
		Array.Resize(ref PickupItem,RewardsNumber);
	}

	IEnumerator DeltaStart () {
		// Waiting one frame means rows added through SetColor during the first frame are already
		// in the table when RewardsRoad filters it.
		yield return null;

		RewardsRoad();

		// GetInt yields 0 for a missing key. On a first run there is no saved stage, so
		// StageChange then sets ADPoint to 3.
		ADPoint = PlayerPrefs.GetInt("ADPoint");
		CRPoint = PlayerPrefs.GetInt("CRPoint");

		if (PlayerPrefs.HasKey("dt1")) {
			dt1 = DateTime.FromBinary(Convert.ToInt64 (PlayerPrefs.GetString("dt1")));
		} else {
			dt1 = System.DateTime.Now;
		}
		
		dt2 = System.DateTime.Now;

		// With ChangeTime 600 and 700 s since the saved start, the stage has expired and a new one
		// is drawn. After only 200 s, the old stage is rebuilt and the gauge resumes at 200.
		TimeSpan dd = dt2 - dt1; 

		if (dd.TotalSeconds >= ChangeTime) {
			Nowtime = 0;
			StageChange();
		} else {
			Nowtime = (int)dd.TotalSeconds;
			if (PlayerPrefs.HasKey("StageType")) {
				// Reloads the saved stage prefab. WaitDataLoad then restores its saved picks
				// instead of drawing new ones.
				Stage=Instantiate(Resources.Load("Game/Stage/Stage " +PlayerPrefs.GetInt("StageType"))) as GameObject;
				StartCoroutine("WaitDataLoad");
			} else {
				StageChange();
			}
		}
 
		// Runs after either branch, so the shown points include StageChange's reset when one
		// happened.
		CRDrawing (CRPoint);
		ADPointDrow();
		GameCanUse();
	}

	IEnumerator WaitDataLoad () {
		while (RewardsNumber == 0) {
			yield return 0;
		}

		// Looks up each saved item name in the filtered table to recover its class, type, parts
		// and color. A name that is not found, such as one since removed by RewardsRoad, leaves
		// those four entries as they were.
		for (int j=0; j<RewardsNumber; j++) {
			PickupItem[j] = PlayerPrefs.GetString("SetRewardsItem" + j);

			for (int i=0; i<RewardsItem.Length; i++) {
				if (RewardsItem[i]==PickupItem[j]) {

					PickupClass[j] = RewardsClass[i];
					PickupType[j] = RewardsType[i];
					PickupParts[j] = RewardsParts[i];
					PickupColor[j] = RewardsColor[i];

					break;
				}
			}
		}
		TextureRoad();
	}

	public void StageChange () {
		// A new stage refills ADPoint to 3 and clears CRPoint; ADPointDrow also saves both.
		ADPoint = 3;
		CRPoint = 0;
		ADPointDrow();
		
		dt1 = System.DateTime.Now;
		PlayerPrefs.SetString ("dt1", dt1.ToBinary().ToString());
		
		Debug.Log("ステージロード");
		Destroy(Stage);
		Stage = null;
		// The int overload of Random.Range excludes the maximum, so this yields 1 to StageType-1.
		int StageNum = UnityEngine.Random.Range (1,StageType);
		Debug.Log ("StageType"+StageNum);

		Stage=Instantiate(Resources.Load("Game/Stage/Stage " +StageNum)) as GameObject;
		PlayerPrefs.SetInt("StageType",StageNum);
		StartCoroutine("WaitLoad");
		
	}

	IEnumerator WaitLoad () {
		while (RewardsNumber == 0) {
			yield return 0;
		}
		
		// Shuffles the row indexes 0..n-1 by sorting on fresh random GUIDs, so the first
		// RewardsNumber entries are distinct rows. The table must hold at least RewardsNumber
		// rows.
		Array.Resize(ref ItemNumberList,RewardsItem.Length);
		for (int j=0; j<=RewardsItem.Length-1; j++) {
			ItemNumberList[j] = j;
		}
		ItemNumberList = ItemNumberList.OrderBy(i => System.Guid.NewGuid()).ToArray();

		Debug.Log(RewardsNumber);
		for (int i=0; i<RewardsNumber; i++) {
			PickupClass[i] = RewardsClass[ItemNumberList[i]];
			PickupType[i] = RewardsType[ItemNumberList[i]];
			PickupParts[i] = RewardsParts[ItemNumberList[i]];
			PickupColor[i] = RewardsColor[ItemNumberList[i]];
			PickupItem[i] = RewardsItem[ItemNumberList[i]];
			// Saving each item name lets WaitDataLoad rebuild these picks after a restart.
			PlayerPrefs.SetString ("SetRewardsItem" + i, PickupItem[i]);
		}
		
		TextureRoad();
	}

	public void TextureRoad() {
		// The five arrays are sent before TextureSet, so the stage already holds all the data when
		// it is told to apply it.
		Stage.SendMessage("SendClass",PickupClass);
		Stage.SendMessage("SendType",PickupType);
		Stage.SendMessage("SendParts",PickupParts);
		Stage.SendMessage("SendColor",PickupColor);
		Stage.SendMessage("SendItem",PickupItem);
		Stage.SendMessage ("TextureSet");
	}

	public void RewardsRoad() {
		// Walking from the end, a removal never skips a row still to be checked.
		for (int i=RewardsItem.Length-1; i>=0; i--) {
			// The Unlock key is written by ItemCollider when an item hits an object tagged
			// GetWall.
			if (PlayerPrefs.HasKey("Unlock"+RewardsItem[i])){
				RewardsClass[i] = null;
				RewardsType[i] = null;
				RewardsItem[i] = null;
				RewardsParts[i] = null;
				RewardsColor[i] = null;

				// Nulling the row and then removing the first null from a list copy shrinks all
				// five arrays at the same index, which keeps them aligned.
				var newRewardsClass = new System.Collections.Generic.List<string>(RewardsClass);
				var newRewardsType = new System.Collections.Generic.List<string>(RewardsType);
				var newRewardsItem = new System.Collections.Generic.List<string>(RewardsItem);
				var newRewardsParts = new System.Collections.Generic.List<string>(RewardsParts);
				var newRewardsColor = new System.Collections.Generic.List<string>(RewardsColor);
				
				newRewardsClass.Remove(null);
				newRewardsType.Remove(null);
				newRewardsItem.Remove(null);
				newRewardsParts.Remove(null);
				newRewardsColor.Remove(null);
				
				RewardsClass = newRewardsClass.ToArray();
				RewardsType = newRewardsType.ToArray();
				RewardsItem = newRewardsItem.ToArray();
				RewardsParts = newRewardsParts.ToArray();
				RewardsColor = newRewardsColor.ToArray();
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (Countdown) {
			timeleft -= Time.deltaTime;
			// Ticks once per second of frame time while Nowtime has not passed ChangeTime;
			// timeleft starts at 0, so the first tick is immediate. If the clock shows the stage
			// has expired, Nowtime jumps to ChangeTime. With ChangeTime 60, the gauge gets 60/60 =
			// 1, Nowtime becomes 61 and the ticks stop.
			if (timeleft <= 0 && (Nowtime <= ChangeTime))
			{
				dt2 = System.DateTime.Now;
				TimeSpan dd = dt2 - dt1; 
				
				if (dd.TotalSeconds >= ChangeTime) {
					Nowtime = ChangeTime;
				}
				TimeGauge.SendMessage("CircleUpdate",(Nowtime / ChangeTime));

				Nowtime++;
				timeleft = 1.0f;
			}
		}
	}

	public void Move() {
		if (GameCan) {
			if (CRPoint > 0) {
				// Spends one point and saves it at once, so the spend persists across a restart.
				CRPoint--;
				PlayerPrefs.SetInt("CRPoint", CRPoint);
				CRDrawing (CRPoint);
				Stage.SendMessage ("GameMove");
				TouchDown = true;
			} else {
				// With no CRPoint left, a Move press toggles the UI panel instead.
				UI.SendMessage("UIUpDown");
			}
		}
	}

	public void Stop () {
		if (GameCan) {
			// Acts only once a Move has started; it then locks further play until GameCanUse sets
			// GameCan again.
			if (TouchDown) {
				MoveButtom.GetComponent<RectTransform>().DOAnchorPos(new Vector2(200,-200), 0.2f);
				GameCan = false;
				Stage.SendMessage ("GameStop");
				TouchDown = false;
			}

		}

	}

	public void ActionEnd () {
		
			// Returns the button from (200,-200), where Stop slid it, to (200,200).
			MoveButtom.GetComponent<RectTransform>().DOAnchorPos(new Vector2(200,200), 0.2f);
		
	}

	public void CRDrawing (int CRPoint) {
		// The parameter shadows the field, so the caller decides which count is shown.
		TimesText.GetComponent<UnityEngine.UI.Text>().text = (CRPoint.ToString());
	}

	public void UFOMoveSEON () {
		// GetComponent returns the first AudioSource on this object. Start adds the UFO source
		// before the GET source, so these pitch setters reach the looping sound unless another
		// source came first.
		gameObject.GetComponent<AudioSource>().pitch = 0.8f;
	}

	public void UFOSESlow () {
		gameObject.GetComponent<AudioSource>().pitch = 0.4f;
	}

	public void UFOSEFast () {
		gameObject.GetComponent<AudioSource>().pitch = 1.2f;
	}

	public void UFOSENormal () {
		gameObject.GetComponent<AudioSource>().pitch = 1.0f;
	}

	public void UFOSESlowing () {
		// Tweens the pitch to 0 over one second, and iTween passes each intermediate value to
		// SetValue.
		iTween.ValueTo(gameObject,
		               iTween.Hash("from",gameObject.GetComponent<AudioSource>().pitch,"to",0f,"time",1.0f,"onupdate","SetValue"));
	}
	
	void SetValue(float pitch){
		gameObject.GetComponent<AudioSource>().pitch = pitch;
	}

	public void SEStop () {
		UFOaudioSource.Stop();
	}

	public void GetSEON () {
		GETaudioSource.Play();
	}

	public void GameCanUse () {
		// Only ever sets GameCan to true; Stop is what clears it.
		if (CRPoint > 0) {
			GameCan = true;
		}
	}

	public void GameStartDown () {
		UI.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-650,0), 0.2f);
	}

	public void GameStartUp () {
		UI.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-380,0), 0.2f);
	}

	public void ADPointDrow () {
		// Lights as many of the three icons as ADPoint (white) and greys the rest. A value outside
		// 0 to 3 leaves the colors unchanged but is still saved.
		if (ADPoint == 0) {
			ADPoint1.color = new Color(0.4f, 0.4f, 0.4f, 1.00f);
			ADPoint2.color = new Color(0.4f, 0.4f, 0.4f, 1.00f);
			ADPoint3.color = new Color(0.4f, 0.4f, 0.4f, 1.00f);
		} else if (ADPoint == 1) {
			ADPoint1.color = new Color(1f, 1f, 1f, 1.00f);
			ADPoint2.color = new Color(0.4f, 0.4f, 0.4f, 1.00f);
			ADPoint3.color = new Color(0.4f, 0.4f, 0.4f, 1.00f);
		} else if (ADPoint == 2) {
			ADPoint1.color = new Color(1f, 1f, 1f, 1.00f);
			ADPoint2.color = new Color(1f, 1f, 1f, 1.00f);
			ADPoint3.color = new Color(0.4f, 0.4f, 0.4f, 1.00f);
		} else if (ADPoint == 3) {
			ADPoint1.color = new Color(1f, 1f, 1f, 1.00f);
			ADPoint2.color = new Color(1f, 1f, 1f, 1.00f);
			ADPoint3.color = new Color(1f, 1f, 1f, 1.00f);
		}
		// Both point counts are persisted here.
		PlayerPrefs.SetInt("ADPoint", ADPoint);
		PlayerPrefs.SetInt("CRPoint", CRPoint);
	}

	public void PointBuy () {
		if (ADPoint > 0) {
			ADPoint--;
			CRPoint+=3;
			CRDrawing (CRPoint);
			ADPointDrow();

			// CRPoint is 3 right after a buy only if it was 0 before, so play is re-enabled in
			// that case. From 2 it becomes 5, and GameCanUse is not called.
			if (CRPoint==3) {
				GameCanUse();
			}
		} else {
			Debug.Log ("ポイントないよ");
		}

	}

	public void SetDress () {
		// SetDress or SetStamp, SetParts and SetType stage fields that the next SetColor call
		// commits as one row.
		Class = "Dress";
	}

	public void SetStamp () {
		Class = "Stamp";
	}

	public void SetParts (string Parted) {
		Part = Parted;
	}

	public void SetType (string Typed) {
		Type = Typed;
	}

	public void SetColor (string Color) {
		// Each call appends a row at PartsNumber. The first call resizes every array to length 1
		// and overwrites index 0, so the table holds only rows added this way.
		System.Array.Resize(ref RewardsItem, PartsNumber+1);
		System.Array.Resize(ref RewardsClass, PartsNumber+1);
		System.Array.Resize(ref RewardsParts, PartsNumber+1);
		System.Array.Resize(ref RewardsType, PartsNumber+1);
		System.Array.Resize(ref RewardsColor, PartsNumber+1);

		RewardsClass[PartsNumber] = Class;
		// The item name joins Part, Type and Color. It also forms the Unlock key and is the value
		// saved under SetRewardsItem.
		RewardsItem[PartsNumber] = Part + Type + Color;
		RewardsParts[PartsNumber] = Part;
		RewardsType[PartsNumber] = Type;
		RewardsColor[PartsNumber] = Color;
		PartsNumber++;
	}

	public void MOVIEPopUp () {
		PopUp.SetActive(true);
		MOVIE.SetActive(true);
		PopUp.GetComponent<RectTransform>().DOAnchorPos(new Vector2(80,0), 0.2f);
	}

	public void MOVIEPopDown () {
		StartCoroutine("MOVIEDown");
	}

	private IEnumerator MOVIEDown () {
		PopUp.GetComponent<RectTransform>().DOAnchorPos(new Vector2(2500,0), 0.2f);
		// Waits longer than the 0.2 s slide, so the pop-up is off screen before it is deactivated.
		yield return new WaitForSeconds(0.5f); 
		PopUp.SetActive(false);
		MOVIE.SetActive(false);
	}
}
