// Plain stand-in for the Unity engine's UI components, with only the members that the game calls.
// Nothing is drawn. It is not the engine.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;

		public Transform rectTransform { get { return transform; } }
	}

	public class Button : Behaviour
	{
	}
}
