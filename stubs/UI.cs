// Stand-in for Unity's UI (outside code, not this project's): the widgets that the scripts read
// and set, written from their callers. Fill and slider values are clamped to their range.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;

		public float fillAmount { get => fill; set => fill = Mathf.Clamp01 (value); }
	}

	public class Button : Behaviour
	{
		public Image image => GetComponent<Image> ();
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue, maxValue = 1f;

		public float value { get => current; set => current = System.Math.Clamp (value, minValue, maxValue); }
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.SceneManagement
{
	// Stand-in: the scripts only name this namespace in a using line.
	static class SceneManager { }
}
