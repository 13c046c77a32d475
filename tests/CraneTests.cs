/*
 * Drive the crane game scene through Play and check GameOperation's counters, the stage prizes and
 * what is saved in PlayerPrefs. Bonus points (ADPoint) buy credits (CRPoint), Move spends a credit
 * to send the crane out, and Stop brings it back. Play.New(false) keeps the PlayerPrefs file, so a
 * test can save a round, rebuild the scene and see whether the round resumes.
 */
using System.Linq;
using SVGImporter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraneTests {

	static GameObject Stage => Play.Operation.Stage;

	static GameObject Prize (int i) => Stage.GetComponent<StageOperation>().Prizes[i];

	[Fact]
	public void ANewRoundShowsDistinctCataloguePrizesOnTheStage () {
		Play.New();
		Play.Run(1);
		var operation = Play.Operation;
		// A fresh round opens with 3 bonus points and no credits.
		Assert.Equal((3, 0), (operation.ADPoint, operation.CRPoint));
		Assert.Equal(Stage.GetComponent<StageOperation>().Prizes.Length, operation.RewardsNumber);
		Assert.Equal(operation.RewardsNumber, operation.PickupItem.Distinct().Count());
		for (int i = 0; i < operation.RewardsNumber; i++) {
			// Each prize is traced back to its catalogue row by item name, and it must carry that
			// row's part.
			var row = System.Array.IndexOf(operation.RewardsItem, operation.PickupItem[i]);
			Assert.Equal(operation.RewardsParts[row], operation.PickupParts[i]);
			Assert.Equal(operation.PickupItem[i], PlayerPrefs.GetString("SetRewardsItem" + i));
			Assert.Equal(operation.PickupItem[i], Prize(i).GetComponent<SVGRenderer>().vectorGraphics.name);
			Assert.Equal(operation.PickupItem[i], Prize(i).GetComponent<ItemCollider>().ItemName);
			var icon = Prize(i).GetComponent<MeshAdjustment>().IconType;
			Assert.Equal("Icon" + operation.PickupParts[i], icon.GetComponent<SVGRenderer>().vectorGraphics.name);
			Assert.Equal(2, icon.transform.lossyScale.x, 3);
			var size = Prize(i).GetComponent<MeshFilter>().mesh.bounds.size;
			// The larger mesh side times the scale is 3, except for Shoulder prizes, where it is
			// 2: 2 times 1.5 gives the checked 3.
			Assert.Equal(3, System.Math.Max(size.x, size.y) * Prize(i).transform.localScale.x * (operation.PickupParts[i] == "Shoulder" ? 1.5f : 1), 3);
			Assert.NotEqual(1, Prize(i).GetComponent<Rigidbody2D>().mass);
		}
	}

	[Fact]
	public void WonPrizesLeaveTheCatalogueWhereverTheyStand () {
		Play.New();
		// Unlock keys saved before the first frame mark items as already won.
		PlayerPrefs.SetInt("UnlockShoulder1Red", 1);
		PlayerPrefs.SetInt("UnlockShoulder2Blue", 1);
		PlayerPrefs.SetInt("UnlockHeart1Red", 1);
		Play.Run(1);
		var operation = Play.Operation;
		Assert.Equal(new[] { "Wall1Pink", "Wall2Green", "Body1White", "Face1Yellow", "Backhair1Black" }, operation.RewardsItem);
		Assert.Equal(new[] { "Wall", "Wall", "Body", "Face", "Backhair" }, operation.RewardsParts);
		Assert.Empty(operation.PickupItem.Intersect(new[] { "Shoulder1Red", "Shoulder2Blue", "Heart1Red" }));
	}

	[Fact]
	public void ASavedRoundResumesWithinChangeTimeAndANewOneStartsAfter () {
		Play.New();
		Play.Run(1);
		var prizes = Play.Operation.PickupItem;
		Play.Send("GameMaster", "PointBuy");
		// false keeps the PlayerPrefs file, so the round saved by PointBuy survives the rebuild.
		Play.New(false);
		// dt1 holds the round's start time as DateTime.ToBinary text; this makes the round 2
		// minutes old.
		PlayerPrefs.SetString("dt1", System.DateTime.Now.AddMinutes(-2).ToBinary().ToString());
		Play.Run(1);
		Assert.Equal(prizes, Play.Operation.PickupItem);
		Assert.Equal((2, 3), (Play.Operation.ADPoint, Play.Operation.CRPoint));
		Assert.InRange(Play.Operation.Nowtime, 120, 125);
		Play.Send("GameMaster", "Move");
		Assert.Equal(2, Play.Operation.CRPoint);
		Play.New(false);
		// At 62 minutes old the saved round is dropped and a new one starts.
		PlayerPrefs.SetString("dt1", System.DateTime.Now.AddMinutes(-62).ToBinary().ToString());
		Play.Run(1);
		Assert.Equal((3, 0), (Play.Operation.ADPoint, Play.Operation.CRPoint));
	}

	[Fact]
	public void MoveAndStopRunTheCraneOutAndBackForOneCredit () {
		Play.New();
		Play.Run(1);
		var operation = Play.Operation;
		var crane = Stage.GetComponent<StageOperation>().Crane.transform;
		var start = crane.position;
		var sound = operation.GetComponent<AudioSource>();
		Play.Send("GameMaster", "PointBuy");
		Play.Send("GameMaster", "Move");
		Play.Run(1);
		// While the crane travels, the sound plays at pitch 0.8.
		Assert.Equal((0.8f, 2), (sound.pitch, operation.CRPoint));
		Assert.True(crane.position.x > start.x + 2);
		Play.Send("GameMaster", "Stop");
		Play.Run(0.5f);
		// Stop blocks new turns and drops the Move button to y -200.
		Assert.Equal((false, -200f), (operation.GameCan, Play.Find("MoveButtom").transform.localPosition.y));
		Assert.InRange(sound.pitch, 0.1f, 0.7f);
		Play.Run(2);
		Assert.True(crane.position.y < start.y - 3);
		Play.Run(4);
		Assert.Equal(start, crane.position);
		Assert.Equal(200, Play.Find("MoveButtom").transform.localPosition.y);
		// The turn ends with play allowed again, 2 credits saved and the pitch back at 1.
		Assert.Equal((true, 2, 1f), (operation.GameCan, PlayerPrefs.GetInt("CRPoint"), sound.pitch));
	}

	[Fact]
	public void MoveWithNoCreditsTogglesTheUIPanel () {
		Play.New();
		Play.Run(1);
		// Forced on so Move is accepted with no credits bought; it then slides the UI panel in to
		// x 0 instead.
		Play.Operation.GameCan = true;
		Play.Send("GameMaster", "Move");
		Play.Run(0.3f);
		Assert.Equal(0, Play.Find("UI").transform.localPosition.x);
		Assert.Equal(0, Play.Operation.CRPoint);
	}

	[Fact]
	public void APrizeReachingTheChuteIsWon () {
		Play.New();
		Play.Run(1);
		var prize = Prize(0);
		// A collision message from the GetWall object is what counts as reaching the chute.
		prize.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Play.Find("GetWall") });
		Assert.True(PlayerPrefs.HasKey("Unlock" + Play.Operation.PickupItem[0]));
		Assert.Contains("isPlaying=True clip=GETSE", Engine.Print(Play.Find("GameMaster")));
		Play.Run(3);
		Assert.True(prize.GetComponent<ItemCollider>().CFX4HitPow.activeSelf);
		Assert.False(prize.GetComponent<Rigidbody2D>().simulated);
	}

	[Fact]
	public void CatalogueRowsNameTheItemByPartTypeAndColour () {
		Play.New();
		var operation = Play.Operation;
		Assert.Equal(8, operation.RewardsItem.Length);
		// The item name joins part, type and colour: Shoulder, 1 and Red give Shoulder1Red.
		Assert.Equal(new[] { "Dress", "Shoulder", "1", "Red", "Shoulder1Red" }, new[] { operation.RewardsClass[0], operation.RewardsParts[0], operation.RewardsType[0], operation.RewardsColor[0], operation.RewardsItem[0] });
		Assert.Equal("Stamp", operation.RewardsClass[7]);
	}

	[Fact]
	public void PointBuyTurnsABonusPointIntoThreeCreditsUntilNoneAreLeft () {
		Play.New();
		Play.Run(1);
		var operation = Play.Operation;
		Play.Send("GameMaster", "PointBuy");
		Assert.Equal((2, 3, true), (operation.ADPoint, operation.CRPoint, operation.GameCan));
		Assert.Equal("3", Play.Find("TimesText").GetComponent<Text>().text);
		// Spent points dim: the third marker drops to red 0.4 while the second stays at 1.
		Assert.Equal((1f, 0.4f), (operation.ADPoint2.color.r, operation.ADPoint3.color.r));
		Assert.Equal(3, PlayerPrefs.GetInt("CRPoint"));
		Play.Send("GameMaster", "PointBuy");
		Play.Send("GameMaster", "PointBuy");
		// Two more buys spend the last points; a fourth only logs a message.
		Assert.Contains("ポイントないよ", Play.Logged(() => Play.Send("GameMaster", "PointBuy")));
		Assert.Equal((0, 9), (operation.ADPoint, operation.CRPoint));
	}

	[Fact]
	public void TheGaugeEmptiesWithTheRoundTimeAndIsEmptyOnceItIsUp () {
		Play.New();
		Play.Run(3.5f);
		var operation = Play.Operation;
		var gauge = Play.Find("TimeGauge").GetComponent<Image>();
		Assert.Equal(3, operation.Nowtime);
		// Fill is checked for 2 of 600 seconds while Nowtime shows 3, so the fill trails the
		// counter by a second.
		Assert.Equal(1 - 2 / 600f, gauge.fillAmount, 5);
		// Backdating the start by 600 s ends the round; the fill stops at 0.
		operation.dt1 = operation.dt1.AddSeconds(-600);
		Play.Run(1);
		Assert.Equal(0, gauge.fillAmount);
	}

	[Fact]
	public void PanelsSlideInAndOut () {
		Play.New();
		Play.Run(1);
		var ui = Play.Find("UI").transform;
		Play.Send("UI", "UIUpDown");
		Play.Run(0.05f);
		Assert.InRange(ui.localPosition.x, -300, -100);
		Play.Run(0.2f);
		Assert.Equal(0, ui.localPosition.x);
		Play.Send("UI", "UIUpDown");
		Play.Run(0.3f);
		Assert.Equal(-380, ui.localPosition.x);
		Play.Send("GameMaster", "GameStartDown");
		Play.Run(0.3f);
		Assert.Equal(-650, ui.localPosition.x);
		Play.Send("GameMaster", "GameStartUp");
		Play.Run(0.3f);
		Assert.Equal(-380, ui.localPosition.x);

		var popUp = Play.Find("PopUp");
		Play.Send("GameMaster", "MOVIEPopUp");
		Play.Run(0.3f);
		Assert.True(popUp.activeSelf && Play.Find("MOVIE").activeSelf);
		Assert.Equal(80, popUp.transform.localPosition.x);
		// PopUp slides out to 2500 first and is hidden, with MOVIE, only 0.3 s later.
		Play.Send("GameMaster", "MOVIEPopDown");
		Play.Run(0.3f);
		Assert.Equal(2500, popUp.transform.localPosition.x);
		Assert.True(popUp.activeSelf);
		Play.Run(0.3f);
		Assert.False(popUp.activeSelf || Play.Find("MOVIE").activeSelf);
	}
}
