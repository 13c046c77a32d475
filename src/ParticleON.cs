/*
 * Toggles a particle effect and its button look. Each Particlechange call flips ON, tweens this
 * RectTransform's anchored x to -2 or back to 0 over 0.2 seconds, swaps the SVG colour, and starts
 * or stops the particle.
 */
using UnityEngine;
using DG.Tweening;

public class ParticleON : MonoBehaviour {
	public GameObject Particle;
	public Color OnOriginalColor;
	public Color OffOriginalColor;
	public bool ON;
	public void Particlechange(){
		if (ON == true) {
			// The current y is read from localPosition and kept, so only x moves.
			gameObject.GetComponent <RectTransform> ().DOAnchorPos (new Vector2 (0f, gameObject.GetComponent<RectTransform>().localPosition.y), 0.2f);
			gameObject.GetComponent <SVGImporter.SVGRenderer> ().color = OffOriginalColor;
			Particle.GetComponent<ParticleSystem> ().Stop ();
			Particle.SetActive (false);
			ON = false;
		} else {
			gameObject.GetComponent <RectTransform> ().DOAnchorPos (new Vector2 (-2f, gameObject.GetComponent<RectTransform>().localPosition.y), 0.2f);
			gameObject.GetComponent <SVGImporter.SVGRenderer> ().color = OnOriginalColor;
			Particle.SetActive (true);
			Particle.GetComponent<ParticleSystem> ().Play ();
			ON = true;
		}
	}
}
