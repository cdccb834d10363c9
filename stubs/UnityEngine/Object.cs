// Stand-in for Unity: the base Object, GameObject and the asset types (Texture, Texture2D, Font,
// TextAsset, AudioClip). Plain code that keeps the scene in memory; it renders nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) go.Remove();
			else if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// Calls the named method on every script of this object, as Unity does.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		// A plain name finds any object so named; "A/B/C" finds C whose parents are B and A; a
		// leading '/' asks for A to be a root.
		public static GameObject Find(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] seg = path.TrimStart('/').Split('/');
			foreach (GameObject g in Engine.objects)
			{
				if (g.name != seg[seg.Length - 1]) continue;
				Transform t = g.transform;
				int i = seg.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == seg[i - 1]) { t = t.parent; i--; }
				if (i == 0 && (!rooted || t.parent == null)) return g;
			}
			return null;
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			transform.parent = null;
			Engine.objects.Remove(this);
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly byte[] data;
		public Texture2D(int width, int height) { data = new byte[0]; }
		internal Texture2D(byte[] data) { this.data = data; }
		public byte[] EncodeToPNG() { return data; }
		public static Texture2D blackTexture { get; } = new Texture2D(1, 1) { name = "black" };
	}

	public class Font : Object { }

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public class AudioClip : Object { }
}
