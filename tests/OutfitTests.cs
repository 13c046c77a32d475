/*
 * Check the dress-up scripts: a saved slot shown at once or swapped behind a fading wall, single
 * parts placed and redrawn, and three saved sets built and cleared. Outfits are saved under part
 * name plus slot number, and the value picks the variant, so "1" under Body2 shows Body1.
 */
using System.Linq;
using SVGImporter;
using UnityEngine;
using Xunit;

public class OutfitTests {

	static SVGRenderer Renderer (string name) => Play.Find(name).GetComponent<SVGRenderer>();

	static Transform[] Pieces (string parent) => Play.Find(parent).transform.Cast<Transform>().ToArray();

	/// <summary>
	/// A new scene with an outfit saved in slot 2, and slot 2 chosen.
	/// </summary>
	static void NewWithSlot2 () {
		Play.New();
		foreach (var key in new[] { "Body2", "Face2", "Leftarm2", "Wall2" })
			PlayerPrefs.SetString(key, "1");
		Play.Send("LoadScript", "slotchange2");
	}

	[Fact]
	public void LoadonlyShowsASavedSlotAtOnceAndLeavesTheWall () {
		NewWithSlot2();
		Play.Send("LoadScript", "Loadonly");
		Assert.Equal(("Body1", "Face1", "Leftarm1"), (Renderer("Body").vectorGraphics.name, Renderer("Face").vectorGraphics.name, Renderer("Leftarm").vectorGraphics.name));
		// Loadonly leaves the wall without a graphic, though Wall2 was saved.
		Assert.Null(Renderer("Wall").vectorGraphics);
	}

	[Fact]
	public void LoadSwapsTheOutfitBehindTheFadingWallAndKeepsTheSelectionInStep () {
		NewWithSlot2();
		Play.Send("LoadScript", "Load");
		var hideWall = Renderer("LoadHideWall");
		// Load first fades the wall in: 0.15 s on it is partly opaque and the body is not yet
		// swapped.
		Play.Run(0.15f);
		Assert.InRange(hideWall.color.a, 0.5f, 0.9f);
		Assert.Null(Renderer("Body").vectorGraphics);
		Play.Run(0.5f);
		Assert.Equal(1, hideWall.color.a);
		// Once the wall is fully opaque, the outfit, wall included, has been swapped.
		Assert.Equal(("Body1", "Wall1"), (Renderer("Body").vectorGraphics.name, Renderer("Wall").vectorGraphics.name));
		Play.Run(0.5f);
		Assert.Equal(0, hideWall.color.a);
		var selection = Play.Find("DressUpCanvas").GetComponent<DressUpCanvas>();
		// The selection follows the load; Eye was not saved and stays empty.
		Assert.Equal(("1", "1", "1", ""), (selection.Body, selection.Arm, selection.Wall, selection.Eye));
	}

	[Fact]
	public void PartsArePlacedOrderedAndDrawn () {
		Play.New();
		foreach (var part in new[] { "Accessorie2", "Leftfoot", "Rightfoot", "Wall" })
			Play.Send(part, "SendPart", part);
		Assert.Equal((14, 740.856f, 147.0359f), (Renderer("Accessorie2").sortingOrder, Play.Find("Accessorie2").transform.localPosition.y, Play.Find("Accessorie2").transform.localScale.x));
		Assert.Equal((8, 92f), (Renderer("Leftfoot").sortingOrder, Play.Find("Leftfoot").transform.localPosition.x));
		Assert.Equal((8, -91f), (Renderer("Rightfoot").sortingOrder, Play.Find("Rightfoot").transform.localPosition.x));
		Assert.Equal((1, 180f, 130f), (Renderer("Wall").sortingOrder, Play.Find("Wall").transform.localPosition.y, Play.Find("Wall").transform.localScale.x));

		Play.Send("Accessorie2", "change", "1");
		// The value picks the graphic, so change "1" on Accessorie2 shows Accessorie1.
		Assert.Equal("Accessorie1", Renderer("Accessorie2").vectorGraphics.name);
		Play.Send("Face", "Spritechange", "1");
		Assert.Equal("Face1", Renderer("Face").vectorGraphics.name);
		Assert.Equal(new Vector3(3, 3, 0), Play.Find("Face").GetComponent<MeshFilter>().mesh.bounds.size);
		Play.Send("Face", "changeLayerName", "Front");
		Assert.Equal("Front", Renderer("Face").sortingLayerName);
	}

	[Fact]
	public void ThreeSavedSetsAreBuiltSideBySideAndCleared () {
		Play.New();
		PlayerPrefs.SetString("Body1", "1");
		PlayerPrefs.SetString("Face2", "1");
		PlayerPrefs.SetString("Wall3", "1");
		Play.Send("MYSETselect", "Load");
		// Each of slots 1 to 3 has one saved part; Load builds each set's pieces in Scene.Parts
		// order.
		Play.Run(0.1f);
		for (int set = 1; set <= 3; set++)
			Assert.Equal(Scene.Parts, Pieces("MYSET" + set).Select(piece => piece.name));
		var wall = Pieces("MYSET3").Last(piece => piece.name == "Wall").GetComponent<SVGRenderer>();
		Assert.Equal(("Wall1", 1), (wall.vectorGraphics.name, wall.sortingOrder));
		Assert.Equal("Body1", Pieces("MYSET1").First(piece => piece.name == "Body").GetComponent<SVGRenderer>().vectorGraphics.name);
		// Face was saved only for slot 2, so set 1's face has no graphic.
		Assert.Null(Pieces("MYSET1").First(piece => piece.name == "Face").GetComponent<SVGRenderer>().vectorGraphics);

		Play.Send("MYSETselect", "Destroyprefabs");
		// Destroyprefabs empties all three sets but keeps the Original object.
		Assert.Empty(Pieces("MYSET1").Concat(Pieces("MYSET2")).Concat(Pieces("MYSET3")));
		Assert.NotNull(Play.Find("Original"));
	}
}
