// Stand-in for Unity's UI (UnityEngine.UI): the Text, Image and Slider members that the scripts use.
namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Slider : Behaviour {
		public float value;
	}
}
