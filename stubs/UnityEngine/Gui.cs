// Engine stand-in (Unity 4's UnityEngine): GUI elements, immediate-mode GUI, textures, fonts and text meshes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class GUIElement : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public virtual Rect GetScreenRect() { return new Rect(0, 0, 0, 0); }
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		/// <summary>Viewport position times the screen, plus pixelInset, plus localScale times the screen.</summary>
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w + pixelInset.x - s.x * w / 2, p.y * h + pixelInset.y - s.y * h / 2,
				pixelInset.width + s.x * w, pixelInset.height + s.y * h);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize = 16;
		public Vector2 pixelOffset;
		public Font font;
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, text.Length * fontSize * 0.6f, fontSize);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.white;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
	}

	public class Event
	{
		public static Event current = new Event();
	}

	/// <summary>What one OnGUI call drew: kept so the host can show and click it.</summary>
	public class GUIDrawn
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " \"" + text + "\" " + rect; }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static readonly List<GUIDrawn> drawn = new List<GUIDrawn>();

		internal static void BeginFrame() { drawn.Clear(); matrix = Matrix4x4.identity; }

		static void Draw(string kind, Rect rect, string text) { drawn.Add(new GUIDrawn { kind = kind, rect = rect, text = text }); }
		static string Name(Texture t) { return t == null ? "" : t.name; }

		/// <summary>True on the frame of a click inside the rect (GUI rects are top-left based).</summary>
		public static bool Button(Rect rect, string text, GUIStyle style)
		{
			Draw("button", rect, text.Trim() == "" && style != null && style.normal.background != null ? style.normal.background.name : text);
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(m.x, Screen.height - m.y));
		}
		public static bool Button(Rect rect, string text) { return Button(rect, text, null); }
		public static bool Button(Rect rect, Texture image, GUIStyle style) { return Button(rect, Name(image), style); }
		public static void Label(Rect rect, string text, GUIStyle style) { Draw("label", rect, text); }
		public static void Box(Rect rect, string text, GUIStyle style) { Draw("box", rect, text); }
		public static void DrawTexture(Rect rect, Texture image) { Draw("texture", rect, Name(image) + (matrix.angle != 0 ? " turned " + Mathf.Repeat(matrix.angle, 360).ToString("F0") : "")); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUI.matrix.angle += angle;
			GUI.matrix.pivot = pivot;
		}
	}
}
