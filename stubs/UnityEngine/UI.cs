// Stand-in for the game engine's UI text and image (not the engine): plain holders.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Color color;
	}
}
