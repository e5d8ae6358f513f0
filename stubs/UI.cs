// Stand-in for Unity's UnityEngine.UI widgets (no Unity on this machine): plain data holders, nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; public Color color; }
	public class Image : Behaviour { public Sprite sprite; public Color color = Color.white; public bool raycastTarget = true; }
	public class Button : Behaviour { }
	public class GridLayoutGroup : Behaviour { }
}
