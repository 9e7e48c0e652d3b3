// Stand-in for NGUI's UILabel (a paid Unity add-on that cannot be had here): a label whose text
// the typewriter scripts write, with the wrapping settings they read.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public bool supportEncoding = true;
	public UIFont.SymbolStyle symbolStyle;
	public UIFont font = new UIFont();
	public int lineWidth;
	public int lineHeight = 1;
	public int maxLineCount;

	public Transform cachedTransform { get { return transform; } }
}
