// Stand-in for the engine's UI module: an Image and a Text that keep what the scripts set.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1.0f;
		public Sprite sprite;

		public override string ToString ()
		{
			return base.ToString () + " fill " + fillAmount + (sprite == null ? "" : " sprite " + sprite.name);
		}
	}

	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString ()
		{
			return base.ToString () + " \"" + text + "\"";
		}
	}
}
