/// <summary>
/// Defines an empty placeholder class and a nine-value grid of screen anchors.
/// </summary>
internal class TapjoyPlaceholder
{
	public TapjoyPlaceholder()
	{
	}
}

namespace ScreenPlacement {

public enum ScreenPosition
{
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}

}
