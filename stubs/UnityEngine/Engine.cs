// Stand-in for the Unity engine's player loop: the host's side of the engine, which steps frames, runs
// coroutines and tweens, and prints the scene in place of a screen. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Engine {

		class Routine {
			public GameObject owner;
			public IEnumerator body;
			public string kind;
			public int frame;
			public float wakeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int frame;

		/// <summary>
		/// Empties the scene and the prefab assets, and reads PlayerPrefs again.
		/// </summary>
		public static void Reset () {
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			Resources.prefabs.Clear();
			PlayerPrefs.Reload();
			Time.time = 0;
			frame = 0;
		}

		internal static void Add (GameObject gameObject) {
			gameObject.inScene = true;
			objects.Add(gameObject);
		}

		internal static void Remove (GameObject gameObject) {
			gameObject.transform.SetParent(null);
			foreach (var o in objects.Where(o => o.transform.root == gameObject.transform).ToArray()) {
				o.inScene = false;
				objects.Remove(o);
			}
		}

		public static GameObject Find (string name) {
			return objects.FirstOrDefault(o => o.name == name);
		}

		/// <summary>
		/// One frame: Start for new scripts, Update, then coroutines, then destroyed objects leave.
		/// </summary>
		public static void Step (float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (var script in Scripts().Where(s => s.started))
				Call(script, "Update");
			foreach (var routine in routines.ToArray()) {
				if (!routine.owner.inScene)
					routines.Remove(routine);
				else if (routine.frame < frame && Time.time + 0.0001f >= routine.wakeAt)
					Advance(routine);
			}
			foreach (var gameObject in doomed)
				Remove(gameObject);
			doomed.Clear();
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call (MonoBehaviour script, string methodName) {
			script.GetType().GetMethod(methodName, Object.AnyMember, Type.EmptyTypes)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>
		/// Runs the coroutine at once up to its first yield; a tween of a kind replaces the one of
		/// the same kind on the same object.
		/// </summary>
		internal static void Run (GameObject owner, IEnumerator body, string kind = null) {
			if (kind != null)
				routines.RemoveAll(r => r.owner == owner && r.kind == kind);
			var routine = new Routine { owner = owner, body = body, kind = kind };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance (Routine routine) {
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			routine.frame = frame;
			routine.wakeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		/// <summary>
		/// Calls set with the share of the time gone, from 0 to 1, once a frame.
		/// </summary>
		internal static void Tween (GameObject owner, string kind, float time, float delay, Action<float> set) {
			Run(owner, Tweening(time, delay, set), kind);
		}

		static IEnumerator Tweening (float time, float delay, Action<float> set) {
			if (delay > 0)
				yield return new WaitForSeconds(delay);
			for (float gone = 0; gone < time; gone += Time.deltaTime) {
				set(gone / time);
				yield return null;
			}
			set(1);
		}

		/// <summary>
		/// The screen's stand-in: every object under its parent, with its place, scale and the
		/// public values of its components.
		/// </summary>
		public static string Print (GameObject root = null) {
			var text = new StringBuilder();
			foreach (var o in objects.Where(o => root == null ? o.transform.parent == null : o == root))
				Print(o, "", text);
			return text.ToString();
		}

		static void Print (GameObject gameObject, string indent, StringBuilder text) {
			text.Append(indent + gameObject.name + (gameObject.activeSelf ? "" : " (inactive)"));
			text.AppendLine(" at " + gameObject.transform.localPosition + " scale " + gameObject.transform.localScale);
			foreach (var component in gameObject.components.Skip(1)) {
				text.Append(indent + "  " + component.GetType().Name + ":");
				foreach (var member in component.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)) {
					if (member.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)))
						continue;
					if (member is FieldInfo field)
						text.Append(" " + field.Name + "=" + Show(field.GetValue(component)));
					else if (member is PropertyInfo property && property.CanRead && property.GetIndexParameters().Length == 0)
						text.Append(" " + property.Name + "=" + Show(property.GetValue(component)));
				}
				text.AppendLine();
			}
			foreach (Transform child in gameObject.transform)
				Print(child.gameObject, indent + "  ", text);
		}

		static string Show (object value) {
			switch (value) {
				case null: return "null";
				case Object o: return o.name;
				case string s: return s;
				case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
				case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
				default: return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}
	}
}
