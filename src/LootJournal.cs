using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The journal line on the HUD, with the picture of the last pickup (ImageRes, framed by its
/// parent's Image).
/// </summary>
public class LootJournal : MonoBehaviour
{
	public Image ImageRes;
	public Text text;

	public void AddText(string line, bool isLoot)
	{
		text.text = line;
		print("journal: " + line);
	}
}
