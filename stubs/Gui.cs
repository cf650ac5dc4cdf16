// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle): nothing is drawn; each call is recorded with its
// kind, style or texture, text and screen rectangle, and a tap or a held finger presses the buttons under it.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		public static readonly List<(string kind, string what, string text, Rect rect)> calls = new List<(string, string, string, Rect)>();

		/// <summary>Records a call and returns its rectangle on the screen (after the open groups and the matrix).</summary>
		static Rect Record(string kind, string what, string text, Rect r)
		{
			foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
			Vector3 s = matrix.s, t = matrix.t;
			r = new Rect(r.x * s.x + t.x, r.y * s.y + t.y, r.width * s.x, r.height * s.y);
			calls.Add((kind, what, text, r));
			return r;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Record("Button", style.name, text, position);
			if (Engine.click == null || !r.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			Rect r = Record("RepeatButton", style.name, text, position);
			return Engine.finger != null && Engine.phase != TouchPhase.Ended && r.Contains(Engine.finger.Value);
		}

		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", style.name, text, position);
		public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", image.name, "", position);
		public static void Box(Rect position, Texture image, GUIStyle style) => Record("Box", image.name, "", position);

		public static void BeginGroup(Rect position)
		{
			Record("Group", "", "", position);
			groups.Push(new Vector2(position.x, position.y));
		}

		public static void EndGroup() => groups.Pop();
	}
}
