using PABCSystem;

namespace GraphABC
{
	public enum BrushStyleType { 	bsSolid, 	bsClear,	bsHatch, bsGradient, bsNone 	}
	/// <summary>
	/// The combined styles take the values 3, 5, 6 and 7, which are the bitwise OR of their single
	/// parts.
	/// </summary>
	public enum FontStyleType { fsNormal, fsBold, fsItalic, fsBoldItalic, fsUnderline, fsBoldUnderline, fsItalicUnderline, fsBoldItalicUnderline 	}
}
