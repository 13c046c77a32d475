using UnityEngine;
using Xunit;

public class PanelTests {

	[Fact]
	public void UIUpDownSlidesThePanelOutAndBack () {
		Engine.Reset();
		var panel = new GameObject("UI");
		panel.transform.localPosition = new Vector3(-380, 0, 0);
		panel.AddComponent<GameUIHide>();
		panel.SendMessage("UIUpDown");
		Engine.Step(0.1f);
		Assert.Equal(-190, panel.transform.localPosition.x, 1);
		Engine.Step(0.15f);
		Assert.Equal(0, panel.transform.localPosition.x);
		panel.SendMessage("UIUpDown");
		Engine.Step(0.25f);
		Assert.Equal(-380, panel.transform.localPosition.x);
	}
}
