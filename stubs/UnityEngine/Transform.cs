// Stand-in for Unity's Transform and RectTransform: place, scale and rotation under a parent (the
// rotation is kept but not applied). Not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent { get; private set; }
		public Transform root => parent == null ? this : parent.root;

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale);
			set {
				Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				Vector3 offset = parent == null ? value : value - parent.position;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		/// <summary>
		/// Unlike Unity's SetParent, which keeps the world position by default, this keeps
		/// localPosition, so the world position moves with the new parent.
		/// </summary>
		public void SetParent (Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public IEnumerator GetEnumerator () {
			return children.ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition {
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
