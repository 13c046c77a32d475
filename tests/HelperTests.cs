/*
 * Check helper scripts in a built scene: MyCanvas toggling canvas children by name, a web button's
 * OpenURL and ParticleON's switch.
 */
using UnityEngine;
using Xunit;

public class HelperTests {

	[Fact]
	public void MyCanvasShowsOrHidesADirectChildByName () {
		Play.New();
		// Frames are stepped first so the scene has started before the static MyCanvas calls.
		Play.Run(0.1f);
		MyCanvas.SetActive("PopUp", true);
		Assert.True(Play.Find("PopUp").activeSelf);
		MyCanvas.SetActive("PopUp", false);
		Assert.False(Play.Find("PopUp").activeSelf);
		// MOVIE is not a direct child, so it is only logged as not found and stays hidden.
		Assert.Contains("Not found objname:MOVIE", Play.Logged(() => MyCanvas.SetActive("MOVIE", true)));
		Assert.False(Play.Find("MOVIE").activeSelf);
	}

	[Fact]
	public void OpenURLOpensTheAddressSetInTheInspector () {
		Play.New();
		Assert.Contains("OpenURL https://example.com/", Play.Logged(() => Play.Send("WebButton", "OpenURL")));
	}

	[Fact]
	public void TheParticleSwitchStartsAndStopsTheParticles () {
		Play.New();
		var particle = Play.Find("Particle");
		var switchOn = Play.Find("ParticleSwitch").GetComponent<ParticleON>();
		Play.Send("ParticleSwitch", "Particlechange");
		Play.Run(0.3f);
		Assert.True(particle.activeSelf && particle.GetComponent<ParticleSystem>().isPlaying);
		// Switched on, the switch moves to x -2 and takes its on colour; switched off, it returns
		// to 0 and the off colour.
		Assert.Equal((-2f, switchOn.OnOriginalColor), (switchOn.transform.localPosition.x, switchOn.GetComponent<SVGImporter.SVGRenderer>().color));
		Play.Send("ParticleSwitch", "Particlechange");
		Play.Run(0.3f);
		Assert.False(particle.activeSelf || particle.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal((0f, switchOn.OffOriginalColor), (switchOn.transform.localPosition.x, switchOn.GetComponent<SVGImporter.SVGRenderer>().color));
	}
}
