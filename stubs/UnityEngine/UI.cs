// Stand-in for the Unity engine's UI components: they keep what the scripts set, for the host to show.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = new Color(1f, 1f, 1f);
	}

	public class Text : Behaviour {
		public string text { get; set; } = string.Empty;
		public Color color { get; set; } = new Color(0.196078431372549f, 0.196078431372549f, 0.196078431372549f);
	}

	public class Button : Behaviour { }

	public class Shadow : Behaviour { }
}
