// Stand-in for the Unity engine's own loop: the scene's objects, Start once, Update, due Invokes,
// OnGUI with a Repaint event, messages that native plugins queue, and the input of each frame,
// which a host or a test injects. Also Time, Screen, Input, Touch, KeyCode and Event.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		class FrameInput
		{
			public Touch[] touches = new Touch[0];
			public KeyCode[] keysUp = new KeyCode[0];
			public bool mouseDown;
			public Vector2 mousePosition;
		}

		class Invocation { public MonoBehaviour target; public string method; public float due; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		public static float frameTime = 1f / 60f;
		public static int screenWidth = 640, screenHeight = 960;
		public static string levelRequest;
		public static bool quitRequested;
		public static readonly List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();
		public static readonly List<KeyValuePair<Rect, Texture>> drawnTextures = new List<KeyValuePair<Rect, Texture>>();

		static float time;
		static FrameInput current = new FrameInput(), previous = new FrameInput();
		static readonly Queue<FrameInput> inputQueue = new Queue<FrameInput>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Queue<string[]> messages = new Queue<string[]>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static bool inputPending { get { return inputQueue.Count > 0; } }
		public static bool invokePending { get { return invokes.Count > 0; } }

		// Empties the scene and every queue, as a fresh process would start.
		public static void Reset()
		{
			objects.Clear(); invokes.Clear(); messages.Clear(); started.Clear(); inputQueue.Clear();
			labels.Clear(); drawnTextures.Clear();
			current = new FrameInput(); previous = new FrameInput();
			time = 0; Time.timeScale = 1; levelRequest = null; quitRequested = false;
			Resources.UnloadUnusedAssets();
		}

		// Calls Start on every script that has not started yet.
		public static void StartAll()
		{
			foreach (MonoBehaviour mb in Scripts())
				if (started.Add(mb)) CallIfPresent(mb, "Start");
		}

		public static void Frame()
		{
			previous = current;
			current = inputQueue.Count > 0 ? inputQueue.Dequeue() : new FrameInput();
			while (messages.Count > 0)
			{
				string[] m = messages.Dequeue();
				GameObject target = GameObject.Find(m[0]);
				if (target != null) target.SendMessage(m[1], m[2]);
			}
			StartAll();
			foreach (MonoBehaviour mb in Scripts()) CallIfPresent(mb, "Update");
			time += Time.deltaTime;
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.due > time + 1e-4f) continue;
				invokes.Remove(inv);
				if (inv.target.gameObject != null && objects.Contains(inv.target.gameObject)) CallIfPresent(inv.target, inv.method);
			}
			labels.Clear(); drawnTextures.Clear();
			Event.current = new Event { type = EventType.Repaint };
			foreach (MonoBehaviour mb in Scripts()) CallIfPresent(mb, "OnGUI");
		}

		public static void RunFrames(int count) { for (int i = 0; i < count; i++) Frame(); }

		// Input injection; positions are screen pixels from the top-left, as GUI draws them.
		public static void QueueTouches(params Touch[] touches) { inputQueue.Enqueue(new FrameInput { touches = touches }); }
		public static void QueueMouse(bool down, float x, float y) { inputQueue.Enqueue(new FrameInput { mouseDown = down, mousePosition = new Vector2(x, screenHeight - y) }); }
		public static void QueueKeyUp(KeyCode key) { inputQueue.Enqueue(new FrameInput { keysUp = new[] { key } }); }
		public static Touch TouchAt(int fingerId, TouchPhase phase, float x, float y) { return new Touch { fingerId = fingerId, phase = phase, position = new Vector2(x, screenHeight - y) }; }

		public static void Tap(float x, float y)
		{
			QueueTouches(TouchAt(0, TouchPhase.Began, x, y));
			QueueTouches(TouchAt(0, TouchPhase.Ended, x, y));
		}

		public static void Drag(float x1, float y1, float x2, float y2, int steps = 10)
		{
			QueueTouches(TouchAt(0, TouchPhase.Began, x1, y1));
			for (int i = 1; i <= steps; i++)
				QueueTouches(TouchAt(0, TouchPhase.Moved, x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps));
			QueueTouches(TouchAt(0, TouchPhase.Ended, x2, y2));
		}

		// What a native plugin's UnitySendMessage does: the message reaches the object next frame.
		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			messages.Enqueue(new[] { objectName, methodName, message });
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Invocation { target = target, method = method, due = time + delay });
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Exists(inv => inv.target == target && inv.method == method);
		}

		internal static Touch[] touches { get { return current.touches; } }
		internal static bool KeyUp(KeyCode key) { return Array.IndexOf(current.keysUp, key) >= 0; }
		internal static bool MouseDown(bool now) { return (now ? current : previous).mouseDown; }
		internal static Vector2 mousePosition { get { return current.mousePosition; } }

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour mb && mb.enabled) list.Add(mb);
			return list;
		}

		static void CallIfPresent(MonoBehaviour mb, string method)
		{
			if (mb.gameObject == null || !objects.Contains(mb.gameObject)) return;
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) Call(mb, m, null);
		}

		internal static void Call(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
	}

	public static class Screen
	{
		public static int width { get { return Engine.screenWidth; } }
		public static int height { get { return Engine.screenHeight; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch[] touches { get { return (Touch[])Engine.touches.Clone(); } }
		public static bool GetKeyUp(KeyCode key) { return Engine.KeyUp(key); }
		public static Vector3 mousePosition { get { Vector2 p = Engine.mousePosition; return new Vector3(p.x, p.y, 0); } }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.MouseDown(true); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.MouseDown(false) && !Engine.MouseDown(true); }
	}

	public enum EventType { Repaint, Layout }

	public class Event
	{
		public EventType type;
		public static Event current = new Event { type = EventType.Repaint };
	}
}
