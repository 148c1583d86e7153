// Stand-in for Unity 4's GUI: GUIElement / GUIText / GUITexture (state and screen rects) and the immediate GUI, which records what it draws into Engine.LastGUI.
using System;

namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1 }

	public class Font : Object { }

	public class GUIElement : Behaviour
	{
		public Rect GetScreenRect() { return ScreenRect(); }
		internal virtual Rect ScreenRect() { return new Rect(0f, 0f, 0f, 0f); }
		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = ScreenRect();
			return screenPosition.x >= r.xMin && screenPosition.x < r.xMax && screenPosition.y >= r.yMin && screenPosition.y < r.yMax;
		}
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		// centred on the transform's viewport position, its scale a fraction of the screen, plus the pixel inset (origin bottom left)
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			Rect i = pixelInset;
			float x = (p.x - s.x * 0.5f) * Screen.width + i.x, y = (p.y - s.y * 0.5f) * Screen.height + i.y;
			return new Rect(x, y, s.x * Screen.width + i.width, s.y * Screen.height + i.height);
		}
	}

	public sealed class GUIText : GUIElement
	{
		[NonSerialized] Material m_Material;
		public string text { get; set; } = "";
		public Font font { get; set; }
		public Vector2 pixelOffset { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public Material material
		{
			get { if (m_Material == null) { m_Material = new Material((Shader)null); m_Material.name = "Font Material"; } return m_Material; }
			set { m_Material = value; }
		}

		internal override void OnCloned(Component original)
		{
			Material m = ((GUIText)original).m_Material;
			if (m != null) m_Material = new Material(m);
		}

		// a rough text box hanging from its upper left corner (the default anchor): 0.6 of the font size a character, 1.15 a line
		internal override Rect ScreenRect()
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) longest = Math.Max(longest, l.Length);
			float size = fontSize > 0 ? fontSize : 16f;
			float w = longest * size * 0.6f, h = lines.Length * size * 1.15f;
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y - h, w, h);
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		// each OnGUI call starts from the default state
		internal static void ResetState()
		{
			color = Color.white;
			matrix = Matrix4x4.identity;
		}

		static void Record(string line) { if (!string.IsNullOrEmpty(line)) Engine.LastGUI.Add(line); }

		/// <summary>
		/// Only records the text into Engine.LastGUI and draws nothing, unlike Unity; an empty or
		/// null text is not recorded.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Record(text); }
		public static void DrawTexture(Rect position, Texture image) { if (image != null) Record("[" + image.name + "]"); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record(text);
			if (func != null) func(id);
			return clientRect;
		}
		/// <summary>
		/// Returns the value unchanged, since nothing can drag the thumb here, where Unity returns
		/// the value the user dragged to.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 p = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
