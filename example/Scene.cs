/*
 * Builds both screens and the stage prefabs in one call to Build, before the host's first frame.
 * Every object comes from Make and joins the engine's scene as it is constructed. The GameMaster's
 * GameOperation is wired to the canvas objects and fed the catalogue by messages. The stage
 * prefabs are built and then taken out of the scene as Resources assets, and the character's
 * pieces are handed to LoadScript and MYSETselect.
 */
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

/// <summary>
/// Builds the scene the engine would load, both screens with their Inspector values, and registers
/// the stage prefabs as Resources assets.
/// </summary>
public static class Scene {

	/// <summary>
	/// The dress-up parts in MYSETselect.Load's order.
	/// </summary>
	public static readonly string[] Parts = { "Accessorie", "Accessorie2", "BackAccessorie", "Backhair", "Bangs", "Bangsline", "Body", "Face", "Leftarm", "Lefteye", "Leftfoot", "Leftknee", "Leftshoulder", "Leftitem", "Mouse", "Nose", "Rightarm", "Righteye", "Rightfoot", "Rightknee", "Rightshoulder", "Rightitem", "Wall", "Center" };

	/// <summary>
	/// One catalogue row each: class, part, type and colour.
	/// </summary>
	static readonly string[] Catalogue = { "Dress Shoulder 1 Red", "Dress Shoulder 2 Blue", "Dress Wall 1 Pink", "Dress Wall 2 Green", "Dress Body 1 White", "Dress Face 1 Yellow", "Dress Backhair 1 Black", "Stamp Heart 1 Red" };

	/// <summary>
	/// A null parent leaves the object at the scene's root.
	/// </summary>
	static GameObject Make (string name, GameObject parent) {
		var made = new GameObject(name);
		made.transform.SetParent(parent?.transform);
		return made;
	}

	static SVGRenderer Renderer (string name, GameObject parent) {
		return Make(name, parent).AddComponent<SVGRenderer>();
	}

	/// <summary>
	/// A piece that shows a graphic as a mesh.
	/// </summary>
	static GameObject Piece (string name, GameObject parent) {
		var piece = Make(name, parent);
		piece.AddComponent<MeshFilter>();
		piece.AddComponent<MeshRenderer>();
		piece.AddComponent<SVGRenderer>();
		return piece;
	}

	public static void Build () {
		var canvas = Make("Canvas", null);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<MyCanvas>();
		var ui = Make("UI", canvas);
		ui.AddComponent<GameUIHide>();
		ui.transform.localPosition = new Vector3(-380, 0, 0);
		var gauge = Make("TimeGauge", canvas);
		gauge.AddComponent<Image>();
		gauge.AddComponent<CircleGauge>();
		var times = Make("TimesText", canvas);
		times.AddComponent<Text>();
		var move = Make("MoveButtom", canvas);
		move.transform.localPosition = new Vector3(200, 200, 0);
		var popUp = Make("PopUp", canvas);
		var movie = Make("MOVIE", popUp);
		// PopUp and MOVIE start inactive, so the engine's frame loop and SendMessage skip them
		// until they are set active.
		popUp.SetActive(false);
		movie.SetActive(false);

		var particleSwitch = Renderer("ParticleSwitch", canvas).gameObject;
		var particleOn = particleSwitch.AddComponent<ParticleON>();
		particleOn.OnOriginalColor = new Color(1, 0.8f, 0.2f, 1);
		particleOn.OffOriginalColor = new Color(0.4f, 0.4f, 0.4f, 1);
		particleOn.Particle = Make("Particle", particleSwitch);
		particleOn.Particle.AddComponent<ParticleSystem>();
		particleOn.Particle.SetActive(false);
		Make("WebButton", canvas).AddComponent<OpenWeb>().URL = "https://example.com/";

		var gameMaster = Make("GameMaster", null);
		// StageOperation.Start finds this object by its tag to report its prize count, so the tag
		// must match.
		gameMaster.tag = "GameMaster";
		var operation = gameMaster.AddComponent<GameOperation>();
		operation.UI = ui;
		operation.TimeGauge = gauge;
		operation.PopUp = popUp;
		operation.MOVIE = movie;
		operation.TimesText = times;
		operation.MoveButtom = move;
		operation.UFOMoveSE = new AudioClip { name = "UFOMoveSE" };
		operation.GETSE = new AudioClip { name = "GETSE" };
		operation.ADPoint1 = Renderer("ADPoint1", canvas);
		operation.ADPoint2 = Renderer("ADPoint2", canvas);
		operation.ADPoint3 = Renderer("ADPoint3", canvas);
		// Random.Range leaves out its upper bound, so this picks stage 1 or 2.
		operation.StageType = 3;
		operation.ChangeTime = 600;
		operation.Countdown = true;
		// Each row must have four words: "Dress Shoulder 1 Red" sends SetDress, then SetParts
		// "Shoulder", SetType "1" and SetColor "Red". These run during Build, before any Start.
		foreach (var row in Catalogue) {
			var column = row.Split(' ');
			gameMaster.SendMessage("Set" + column[0]);
			gameMaster.SendMessage("SetParts", column[1]);
			gameMaster.SendMessage("SetType", column[2]);
			gameMaster.SendMessage("SetColor", column[3]);
		}
		// Stage 1 gets three prizes and stage 2 gets four.
		Stage(1, 3);
		Stage(2, 4);

		var character = Make("Character", null);
		var load = Make("LoadScript", null).AddComponent<LoadScript>();
		foreach (var part in Parts) {
			var piece = Piece(part, character);
			piece.AddComponent<MYSETchange>().Part = part;
			// Each entry of Parts needs a public field on LoadScript named obj plus the part, such
			// as objBody for "Body"; a missing field makes GetField give null and SetValue throw.
			typeof(LoadScript).GetField("obj" + part).SetValue(load, piece);
		}
		load.LoadHideWall = Renderer("LoadHideWall", canvas);
		load.LoadHideWall.color = new Color(1, 1, 1, 0);
		load.DressUpCanvas = Make("DressUpCanvas", canvas);
		load.DressUpCanvas.AddComponent<DressUpCanvas>();

		var select = Make("MYSETselect", null).AddComponent<MYSETselect>();
		// Original is the inactive template for outfit pieces; while it is inactive, it runs no
		// Start or Update.
		select.Original = Piece("Original", null);
		select.Original.AddComponent<MYSETchange>();
		select.Original.SetActive(false);
		select.parentObject1 = Make("MYSET1", null);
		select.parentObject2 = Make("MYSET2", null);
		select.parentObject3 = Make("MYSET3", null);
		select.Part = Parts;
		// The three type arrays have one slot per entry of Parts, 24 in all, so index i lines up
		// with Part[i].
		select.Type1 = new string[Parts.Length];
		select.Type2 = new string[Parts.Length];
		select.Type3 = new string[Parts.Length];
	}

	/// <summary>
	/// The prefab "Game/Stage/Stage N": a crane, the chute's wall and the prizes.
	/// </summary>
	static void Stage (int number, int prizes) {
		// The stage is built in the scene and removed by Register at the end, so none of its
		// scripts start here.
		var stage = Make("Stage " + number, null);
		var operation = stage.AddComponent<StageOperation>();
		operation.Crane = Make("Crane", stage);
		operation.Crane.transform.localPosition = new Vector3(-6, 4, 0);
		operation.CraneSpeed = 3;
		operation.DropDepth = 6;
		operation.Prizes = new GameObject[prizes];
		Make("GetWall", stage).tag = "GetWall";
		for (int i = 1; i <= prizes; i++) {
			var prize = Piece("Prize" + i, stage);
			// Prizes sit two units apart: x is -2, 0, 2 and 4 for prizes 1 to 4.
			prize.transform.localPosition = new Vector3(i * 2 - 4, -4, 0);
			prize.AddComponent<Rigidbody2D>();
			prize.AddComponent<PolygonCollider2D>();
			var collider = prize.AddComponent<ItemCollider>();
			collider.CFX4HitPow = Make("Prize" + i + "Hit", prize);
			collider.CFX4HitPow.SetActive(false);
			collider.ParticleConfetti = Make("Prize" + i + "Confetti", prize).AddComponent<ParticleSystem>();
			collider.SVGOption = Renderer("Prize" + i + "Option", prize);
			collider.SVGTypeWall = Renderer("Prize" + i + "TypeWall", prize);
			collider.SVGIconType = Renderer("Prize" + i + "Icon", prize);
			collider.SVGIconType.gameObject.AddComponent<ClassChange>();
			// Instantiate remaps references inside the copied tree, so each copy's IconType points
			// at its own icon.
			prize.AddComponent<MeshAdjustment>().IconType = collider.SVGIconType.gameObject;
			operation.Prizes[i - 1] = prize;
		}
		Resources.Register("Game/Stage/Stage " + number, stage);
	}
}
