/*
 * Bit flags for movement axes; Both sets Horizontal and Vertical together.
 */
namespace CnControls
{
	[System.Flags()]
	public enum ControlMovementDirection {
		Horizontal = 1,
		Vertical = 2,
		Both = Horizontal | Vertical
	}
}
