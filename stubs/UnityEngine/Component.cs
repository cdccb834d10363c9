// Stand-in for Unity: Component, Behaviour, MonoBehaviour and the built-in components the scripts
// use (Renderer, Material, Collider, RaycastHit, Animation, Camera, AudioSource). They keep state only; the
// renderer, physics and audio device are not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal void Attach(GameObject go) { gameObject = go; }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
	}

	public class Material
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; textures.TryGetValue(propertyName, out t); return t; }
	}

	public class Renderer : Behaviour
	{
		public Material material { get; } = new Material();
	}

	public class Collider : Behaviour { }

	// What a ray cast hit; the physics engine is not rebuilt, so whoever casts sets the collider.
	public struct RaycastHit
	{
		public Collider collider { get; set; }
	}

	public class Animation : Behaviour
	{
		string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// Perspective projection onto the screen: pixels from the bottom-left, z = depth.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = (Screen.height / 2f) / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(Screen.width / 2f + p.x * f / p.z, Screen.height / 2f + p.y * f / p.z, p.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}
}
