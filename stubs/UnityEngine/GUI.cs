// Stand-in for the Unity engine's immediate-mode GUI: each Label, Button, Box and DrawTexture of an
// OnGUI pass is recorded into Host.Drawn with its rectangle (offset and clipped by its groups),
// colour and content; a GUI.Button answers true to a Host.Tap inside it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		static readonly Stack<Rect[]> groups = new Stack<Rect[]>();

		public static Color color = Color.white, contentColor = Color.white;

		/// <summary>Null selects the default skin, as in Unity.</summary>
		public static GUISkin skin
		{
			get { return current; }
			set { current = value ?? defaultSkin; }
		}

		internal static void Begin()
		{
			skin = null;
			color = contentColor = Color.white;
			groups.Clear();
		}

		public static void Label(Rect r, string text) { Draw("Label", r, color * contentColor, Text(text, skin.label)); }
		public static void Box(Rect r, Texture image) { Draw("Box", r, color, Name(image)); }
		public static void DrawTexture(Rect r, Texture image) { Draw("DrawTexture", r, color, Name(image)); }
		/// <summary>
		/// Unity reports a click when the mouse is released over a button after being pressed on
		/// it. Here a single Host.Tap inside the clipped rectangle is enough, and the first button
		/// it hits uses it up.
		/// </summary>
		public static bool Button(Rect r, string text) { return Hit(Draw("Button", r, color * contentColor, Text(text, skin.button))); }
		public static bool Button(Rect r, Texture image) { return Hit(Draw("Button", r, color, Name(image))); }

		public static void BeginGroup(Rect r)
		{
			Rect[] outer = groups.Count > 0 ? groups.Peek() : new[] { new Rect(0, 0, Screen.width, Screen.height), new Rect(-1e9f, -1e9f, 2e9f, 2e9f) };
			Rect placed = new Rect(outer[0].x + r.x, outer[0].y + r.y, r.width, r.height);
			groups.Push(new[] { placed, Clip(placed, outer[1]) });
		}

		public static void EndGroup() { groups.Pop(); }

		static string Text(string text, GUIStyle style) { return style.fontSize + "px \"" + text + "\""; }
		static string Name(Texture image) { return image == null ? "none" : image.name; }

		static Rect Draw(string kind, Rect r, Color c, string content)
		{
			if (groups.Count > 0)
			{
				Rect[] g = groups.Peek();
				r = Clip(new Rect(g[0].x + r.x, g[0].y + r.y, r.width, r.height), g[1]);
			}
			if (r.width > 0 && r.height > 0)
				Host.Drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}, {4:0.##}) {5} {6}", kind, r.x, r.y, r.width, r.height, c, content));
			return r;
		}

		static Rect Clip(Rect r, Rect clip)
		{
			float x = System.Math.Max(r.x, clip.x), y = System.Math.Max(r.y, clip.y);
			return new Rect(x, y, System.Math.Min(r.x + r.width, clip.x + clip.width) - x, System.Math.Min(r.y + r.height, clip.y + clip.height) - y);
		}

		static bool Hit(Rect r)
		{
			Vector2? t = Host.tap;
			if (t == null || r.width <= 0 || r.height <= 0 || t.Value.x < r.x || t.Value.y < r.y || t.Value.x >= r.x + r.width || t.Value.y >= r.y + r.height)
				return false;
			Host.tap = null;
			return true;
		}
	}
}
