// Stand-in for Unity 4's GUI: GUIElement / GUIText / GUITexture (state and screen rects) and the immediate GUI, which records what it draws into Engine.LastGUI.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	public class Font : Object
	{
		public Material material { get; set; }
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return GetScreenRect(null); }
		public virtual Rect GetScreenRect(Camera camera) { return new Rect(0f, 0f, 0f, 0f); }
		public bool HitTest(Vector3 screenPosition) { return HitTest(screenPosition, null); }
		public bool HitTest(Vector3 screenPosition, Camera camera)
		{
			Rect r = GetScreenRect();
			return screenPosition.x >= r.xMin && screenPosition.x < r.xMax && screenPosition.y >= r.yMin && screenPosition.y < r.yMax;
		}
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		// centred on the transform's viewport position, its scale a fraction of the screen, plus the pixel inset (origin bottom left)
		public override Rect GetScreenRect(Camera camera)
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
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float lineSpacing { get; set; } = 1f;
		public bool richText { get; set; } = true;
		public Color color { get { return material.color; } set { material.color = value; } }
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

		// a rough text box: 0.6 of the font size a character, 1.15 a line, placed by the anchor
		public override Rect GetScreenRect(Camera camera)
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string l in lines) longest = Math.Max(longest, l.Length);
			float size = fontSize > 0 ? fontSize : 16f;
			float w = longest * size * 0.6f, h = lines.Length * size * 1.15f;
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
			int a = (int)anchor;
			x -= (a % 3) * w * 0.5f;
			y -= (2 - a / 3) * h * 0.5f;
			return new Rect(x, y, w, h);
		}
	}

	public sealed class GUILayer : Behaviour
	{
		public GUIElement HitTest(Vector3 screenPosition)
		{
			GUIElement top = null;
			float z = float.NegativeInfinity;
			foreach (Component c in Runtime.components)
			{
				GUIElement e = c as GUIElement;
				if (e != null && e.enabled && e.gameObject.activeInHierarchy && e.HitTest(screenPosition) && e.transform.position.z >= z) { top = e; z = e.transform.position.z; }
			}
			return top;
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; } = Color.black;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public bool richText { get; set; }

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			hover = new GUIStyleState { background = other.hover.background, textColor = other.hover.textColor };
			active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
			font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText;
		}
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUIContent
	{
		public string text { get; set; } = "";
		public Texture image { get; set; }
		public string tooltip { get; set; } = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public static GUIContent none { get { return new GUIContent(); } }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static int depth { get; set; }
		public static bool enabled { get; set; } = true;

		// each OnGUI call starts from the default state
		internal static void ResetState()
		{
			color = backgroundColor = contentColor = Color.white;
			matrix = Matrix4x4.identity;
			enabled = true;
		}

		static void Record(string line) { if (!string.IsNullOrEmpty(line)) Engine.LastGUI.Add(line); }
		static string Name(Texture t) { return t == null ? null : "[" + t.name + "]"; }

		public static void Label(Rect position, string text) { Record(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Record(text); }
		public static void Label(Rect position, Texture image) { Record(Name(image)); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Record(Name(image)); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, null); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record(content.text); Record(Name(content.image)); }

		public static void DrawTexture(Rect position, Texture image) { Record(Name(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record(Name(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Record(Name(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record(Name(image)); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, text, null); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record(text);
			if (func != null) func(id);
			return clientRect;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 p = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Vector3 p = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
