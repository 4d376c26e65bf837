// Stand-in for Unity's Transform: a local pose under a parent, world pose derived from the
// chain of parents, Unity's Euler order and Space.Self by default.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		/// <summary>
		/// These are public fields in this stub, not properties as in Unity. So code like
		/// transform.localPosition.x = 1 compiles and changes the transform here, where Unity
		/// rejects it with a compile error.
		/// </summary>
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}
		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays) {
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null) p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			bool isActive = gameObject.activeInHierarchy;
			if (Engine.loading) return;
			if (isActive && !wasActive) foreach (GameObject g in Hierarchy ()) { if (g.activeInHierarchy) g.Activated (); }
			if (!isActive && wasActive) foreach (GameObject g in Hierarchy ()) { if (g.activeSelf) g.Deactivated (); }
		}

		// this object and every descendant, depth first
		internal IEnumerable<GameObject> Hierarchy () {
			yield return gameObject;
			foreach (Transform c in children.ToArray ())
				foreach (GameObject g in c.Hierarchy ()) yield return g;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An out-of-range index throws the List's ArgumentOutOfRangeException here. Unity throws a
		/// UnityException for a child index out of bounds.
		/// </summary>
		public Transform GetChild (int i) { return children[i]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
		public Transform Find (string path) {
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint (Vector3 p) {
			p = localRotation * Vector3.Scale (p, localScale) + localPosition;
			return parentTransform == null ? p : parentTransform.TransformPoint (p);
		}
		public Vector3 InverseTransformPoint (Vector3 p) {
			if (parentTransform != null) p = parentTransform.InverseTransformPoint (p);
			p = Quaternion.Inverse (localRotation) * (p - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 local = Matrix4x4.TRS (localPosition, localRotation, localScale);
				return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
			}
		}
		public Matrix4x4 worldToLocalMatrix {
			get {
				Vector3 s = localScale;
				Matrix4x4 inv = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1 / s.x, 1 / s.y, 1 / s.z))
					* Matrix4x4.TRS (Vector3.zero, Quaternion.Inverse (localRotation), Vector3.one)
					* Matrix4x4.TRS (-localPosition, Quaternion.identity, Vector3.one);
				return parentTransform == null ? inv : inv * parentTransform.worldToLocalMatrix;
			}
		}

		public void Translate (Vector3 v) { Translate (v, Space.Self); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z), Space.Self); }
		public void Translate (Vector3 v, Space space) { position += space == Space.Self ? rotation * v : v; }
		public void Translate (Vector3 v, Transform relativeTo) { position += relativeTo ? relativeTo.rotation * v : v; }
		public void Rotate (Vector3 euler) { Rotate (euler, Space.Self); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z), Space.Self); }
		public void Rotate (float x, float y, float z, Space space) { Rotate (new Vector3 (x, y, z), space); }
		public void Rotate (Vector3 euler, Space space) {
			Quaternion q = Quaternion.Euler (euler);
			if (space == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate (Vector3 axis, float angle) { Rotate (axis, angle, Space.Self); }
		public void Rotate (Vector3 axis, float angle, Space space) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			if (space == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Vector3 target) { LookAt (target, Vector3.up); }
		public void LookAt (Vector3 target, Vector3 worldUp) {
			Vector3 d = target - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation (d, worldUp);
		}
		public void LookAt (Transform target) { if (target) LookAt (target.position); }
		public void LookAt (Transform target, Vector3 worldUp) { if (target) LookAt (target.position, worldUp); }
	}
}
