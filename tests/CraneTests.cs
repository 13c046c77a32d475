using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraneTests {

	[Fact]
	public void CatalogueRowsNameTheItemByPartTypeAndColour () {
		Play.New();
		var operation = Play.Operation;
		Assert.Equal(8, operation.RewardsItem.Length);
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
		Assert.Equal((1f, 0.4f), (operation.ADPoint2.color.r, operation.ADPoint3.color.r));
		Assert.Equal(3, PlayerPrefs.GetInt("CRPoint"));
		Play.Send("GameMaster", "PointBuy");
		Play.Send("GameMaster", "PointBuy");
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
		Assert.Equal(1 - 2 / 600f, gauge.fillAmount, 5);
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
		Play.Send("GameMaster", "MOVIEPopDown");
		Play.Run(0.3f);
		Assert.Equal(2500, popUp.transform.localPosition.x);
		Assert.True(popUp.activeSelf);
		Play.Run(0.3f);
		Assert.False(popUp.activeSelf || Play.Find("MOVIE").activeSelf);
	}
}
