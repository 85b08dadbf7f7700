// Stand-in for the Unity engine's immediate-mode GUI and UI text, with only the members that the
// game's scripts call. A button is pressed when the host's click of this frame lies in it.
namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin;

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Input.click is (float x, float y) && x >= position.x && x < position.x + position.width
				&& y >= position.y && y < position.y + position.height;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color red => new Color { r = 1, a = 1 };
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
