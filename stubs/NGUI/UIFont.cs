// Stand-in for NGUI's UIFont (a paid Unity add-on that cannot be had here): every glyph is one unit
// wide, so a line holds as many characters as the width allows.
using System.Text;

public class UIFont
{
	public enum SymbolStyle { None, Uncolored, Colored }

	// 幅を超えたら改行、lines > 0 ならその行数まで
	public bool WrapText (string _text, out string _finalText, float _width, float _height, int _lines, bool _encoding, SymbolStyle _symbolStyle) {
		StringBuilder sb = new StringBuilder();
		int maxChars = System.Math.Max(1, (int)_width);
		int lineCount = 1, column = 0;
		// Every character, color codes included, takes one column here; NGUI with encoding on does
		// not count color codes.
		foreach (char c in _text) {
			if (c != '\n' && column >= maxChars) {
				if (_lines > 0 && lineCount >= _lines) { _finalText = sb.ToString(); return false; }
				sb.Append('\n');
				lineCount++;
				column = 0;
			}
			if (c == '\n') {
				if (_lines > 0 && lineCount >= _lines) { _finalText = sb.ToString(); return false; }
				lineCount++;
				column = 0;
			} else {
				column++;
			}
			sb.Append(c);
		}
		_finalText = sb.ToString();
		return true;
	}
}
