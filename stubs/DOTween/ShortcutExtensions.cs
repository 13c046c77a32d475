// Stand-in for DOTween (DG.Tweening): the one tween the scripts call, moved frame by frame by the
// engine stand-in. Not DOTween's code.
using UnityEngine;

namespace DG.Tweening {

	public static class ShortcutExtensions {

		/// <summary>
		/// Moves anchoredPosition to endValue over duration seconds (0: at once).
		/// </summary>
		public static void DOAnchorPos (this RectTransform target, Vector2 endValue, float duration) {
			Vector2 from = target.anchoredPosition;
			Engine.Tween(target.gameObject, null, duration, 0, t => target.anchoredPosition = Vector3.Lerp(from, endValue, t));
		}
	}
}
