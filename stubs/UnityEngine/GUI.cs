// Stand-in for Unity's immediate-mode GUI: it draws nothing, but records each label and texture
// drawn this frame (Engine.labels, Engine.drawnTextures), with groups offsetting their contents.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin
	{
		public Font font;
	}

	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		public static void BeginGroup(Rect position)
		{
			Vector2 o = Offset();
			groups.Push(new Vector2(o.x + position.x, o.y + position.y));
		}

		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
		public static void Label(Rect position, string text) { Engine.labels.Add(new KeyValuePair<Rect, string>(Place(position), text)); }
		public static void DrawTexture(Rect position, Texture image) { Engine.drawnTextures.Add(new KeyValuePair<Rect, Texture>(Place(position), image)); }

		static Vector2 Offset() { return groups.Count > 0 ? groups.Peek() : new Vector2(0, 0); }
		static Rect Place(Rect r) { Vector2 o = Offset(); return new Rect(r.x + o.x, r.y + o.y, r.width, r.height); }
	}
}
