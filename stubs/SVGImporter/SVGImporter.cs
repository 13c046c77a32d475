// Stand-in for SVG Importer: an SVG asset is its width and height (100 pixels a unit), and the
// renderer gives the object's MeshFilter a mesh of that size, as the real one builds its mesh from
// the graphic. Nothing is drawn. Not SVG Importer's code.
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

namespace SVGImporter {

	public class SVGAsset : Object {
		public Vector2 size;

		internal static SVGAsset Read (string file) {
			string svg = File.ReadAllText(file);
			float Units (string attribute) => float.Parse(Regex.Match(svg, attribute + "=\"([0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture) / 100;
			return new SVGAsset { name = Path.GetFileNameWithoutExtension(file), size = new Vector2(Units("width"), Units("height")) };
		}
	}

	public class SVGRenderer : Component {
		SVGAsset graphics;

		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
		public string sortingLayerName = "Default";

		public SVGAsset vectorGraphics {
			get => graphics;
			set {
				graphics = value;
				var filter = GetComponent<MeshFilter>();
				if (filter != null)
					filter.mesh = value == null ? null : new Mesh { name = value.name, bounds = new Bounds { size = value.size } };
			}
		}
	}
}
