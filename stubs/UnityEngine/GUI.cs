// Stand-in for the Unity engine, which is not rebuilt: IMGUI, which records what each frame's OnGUI draws and
// answers buttons and sliders from the frame's touch point, and uGUI's Text and Slider.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), active = new GUIStyleState ();
	}

	public static class GUI
	{
		public static List<string> drawn = new List<string> ();
		static Stack<Vector3> groups = new Stack<Vector3> ();
		static Vector3 offset;

		// Records a control at its screen rect; returns where the touch lies in it, as fractions, or null.
		static float[] Record (string what, Rect r)
		{
			r.x += offset.x;
			r.y += offset.y;
			drawn.Add (what + " " + r);
			if (Scene.touch == null)
				return null;
			float fx = (Scene.touch[0] - r.x) / r.width, fy = (Scene.touch[1] - r.y) / r.height;
			return fx >= 0 && fx <= 1 && fy >= 0 && fy <= 1 ? new[] { fx, fy } : null;
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Record ("button " + style.normal.background, position) != null;
		}

		public static bool RepeatButton (Rect position, string text, GUIStyle style)
		{
			return Record ("repeatbutton " + style.normal.background, position) != null;
		}

		public static void Label (Rect position, string text)
		{
			Record ("label \"" + text + "\"", position);
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			Record ("texture " + image, position);
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			float[] at = Record ("hslider " + value.ToString ("F2"), position);
			return at == null ? value : leftValue + at[0] * (rightValue - leftValue);
		}

		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue)
		{
			float[] at = Record ("vslider " + value.ToString ("F2"), position);
			return at == null ? value : topValue + at[1] * (bottomValue - topValue);
		}

		public static void BeginGroup (Rect position)
		{
			groups.Push (offset);
			offset += new Vector3 (position.x, position.y, 0);
		}

		public static void EndGroup ()
		{
			offset = groups.Pop ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

// Present only so GUIMANAGER's usings compile; nothing in it is called.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}
