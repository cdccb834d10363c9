// Stand-in for Unity: Transform, a node of the scene hierarchy with local position, rotation and
// scale. Angles set through eulerAngles read back exactly as set (wrapped to 0–360).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentNode;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3? localEuler;

		public Vector3 localScale { get; set; } = Vector3.one;

		Vector3 lossyScale { get { return parentNode == null ? localScale : Vector3.Scale(parentNode.lossyScale, localScale); } }

		// Setting the parent keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentNode; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3? euler = ExactEuler();
				if (parentNode != null) parentNode.children.Remove(this);
				parentNode = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				if (euler.HasValue && ParentIsUnrotated()) localEuler = euler;
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 position
		{
			get { return parentNode == null ? localPos : parentNode.position + parentNode.rotation * Vector3.Scale(parentNode.lossyScale, localPos); }
			set
			{
				if (parentNode == null) { localPos = value; return; }
				Vector3 p = Quaternion.Inverse(parentNode.rotation) * (value - parentNode.position), s = parentNode.lossyScale;
				localPos = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion localRotation { get { return localRot; } set { localRot = value; localEuler = null; } }

		public Quaternion rotation
		{
			get { return parentNode == null ? localRot : parentNode.rotation * localRot; }
			set { localRotation = parentNode == null ? value : Quaternion.Inverse(parentNode.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return ExactEuler() ?? rotation.eulerAngles; }
			set
			{
				rotation = Quaternion.Euler(value);
				if (ParentIsUnrotated()) localEuler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
			}
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string seg in path.Split('/'))
			{
				t = t.children.Find(c => c.name == seg);
				if (t == null) return null;
			}
			return t;
		}

		bool ParentIsUnrotated() { return parentNode == null || parentNode.rotation.IsIdentity; }
		Vector3? ExactEuler() { return localEuler.HasValue && ParentIsUnrotated() ? localEuler : null; }
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
	}
}
