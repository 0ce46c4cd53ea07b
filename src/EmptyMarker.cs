/// <summary>
/// Has no fields or behavior; its only constructor does nothing.
/// </summary>
internal class EmptyMarker {
	public EmptyMarker () {
	}
}
