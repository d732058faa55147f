// Plain stand-in for the Unity engine's Transform: a position, Euler angles and scale kept relative
// to the parent, so children move and turn with it. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				// Keeps the world position and angles, as the engine does.
				Vector3 p = position, e = eulerAngles;
				SetParentLocal (value);
				position = p;
				eulerAngles = e;
			}
		}

		internal void SetParentLocal (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.TransformDirection (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformDirection (value - parent.position); }
		}

		// Angles in degrees, 0 to 360, applied Z, then X, then Y.
		public Vector3 eulerAngles {
			get {
				Vector3 e = parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
				return new Vector3 (Mathf.Repeat (e.x, 360), Mathf.Repeat (e.y, 360), Mathf.Repeat (e.z, 360));
			}
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public Vector3 forward {
			get { return TransformDirection (new Vector3 (0, 0, 1)); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.name == name && !c.destroyed);
		}

		public IEnumerator GetEnumerator ()
		{
			return new List<Transform> (children).GetEnumerator ();
		}

		public void Rotate (Vector3 eulers)
		{
			localEulerAngles += eulers;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -Mathf.Atan2 (d.y, Mathf.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			eulerAngles = new Vector3 (pitch, yaw, 0);
		}

		public Vector3 TransformDirection (Vector3 v)
		{
			Vector3 e = eulerAngles * Mathf.Deg2Rad;
			v = new Vector3 (v.x * Mathf.Cos (e.z) - v.y * Mathf.Sin (e.z), v.x * Mathf.Sin (e.z) + v.y * Mathf.Cos (e.z), v.z);
			v = new Vector3 (v.x, v.y * Mathf.Cos (e.x) - v.z * Mathf.Sin (e.x), v.y * Mathf.Sin (e.x) + v.z * Mathf.Cos (e.x));
			return new Vector3 (v.x * Mathf.Cos (e.y) + v.z * Mathf.Sin (e.y), v.y, -v.x * Mathf.Sin (e.y) + v.z * Mathf.Cos (e.y));
		}

		public Vector3 InverseTransformDirection (Vector3 v)
		{
			Vector3 e = eulerAngles * Mathf.Deg2Rad;
			v = new Vector3 (v.x * Mathf.Cos (e.y) - v.z * Mathf.Sin (e.y), v.y, v.x * Mathf.Sin (e.y) + v.z * Mathf.Cos (e.y));
			v = new Vector3 (v.x, v.y * Mathf.Cos (e.x) + v.z * Mathf.Sin (e.x), -v.y * Mathf.Sin (e.x) + v.z * Mathf.Cos (e.x));
			return new Vector3 (v.x * Mathf.Cos (e.z) + v.y * Mathf.Sin (e.z), -v.x * Mathf.Sin (e.z) + v.y * Mathf.Cos (e.z), v.z);
		}
	}
}
