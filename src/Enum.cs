/// <summary>
/// Two enums with default zero-based values, so None and Up are 0.
/// </summary>
public enum ItemType{
	None,
	Train,
	SlantTrain,
	Barigade
}

public enum SwipeDirection{
	Up,
	Left,
	Right,
 	Down
}
