// Stand-in for the Unity engine (UnityEngine): the scene's objects, their components and the messages
// between them, with only the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copied tree
		/// point at the copies, and arrays are copied.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			var copies = new Dictionary<object, object>();
			var copy = Copy((GameObject)(Object)original, null, copies);
			copy.name += "(Clone)";
			foreach (var pair in copies.Where(pair => pair.Key is Component && !(pair.Key is Transform)))
				for (var type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(AnyMember | BindingFlags.DeclaredOnly))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
			return (T)(Object)copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<object, object> copies) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.SetParent(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (var component in original.components.Skip(1)) {
				var added = (Component)Activator.CreateInstance(component.GetType(), true);
				added.gameObject = copy;
				copy.components.Add(added);
				copies[component] = added;
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static object Remap (object value, Dictionary<object, object> copies) {
			if (value is Array array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), copies), i);
				return copy;
			}
			return value != null && copies.TryGetValue(value, out var mapped) ? mapped : value;
		}

		/// <summary>
		/// The object leaves the scene with its children at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject)
				Engine.doomed.Add(gameObject);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// As the engine's serializer does, public strings and arrays start empty, not null.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.GetValue(component) == null && (field.FieldType == typeof(string) || field.FieldType.IsArray))
					field.SetValue(component, field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : "");
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, with no parameter or one, on every script of an active
		/// object; a string value is converted to the parameter's type.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (var script in activeInHierarchy ? components.OfType<MonoBehaviour>().ToArray() : new MonoBehaviour[0]) {
				var method = script.GetType().GetMethods(AnyMember).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length < 2);
				if (method == null)
					continue;
				var parameters = method.GetParameters();
				var argument = parameters.Length == 0 || value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value
					: Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture);
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : new[] { argument }, null);
				received = true;
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Run(gameObject, routine);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, AnyMember).Invoke(this, null));
		}
	}
}
