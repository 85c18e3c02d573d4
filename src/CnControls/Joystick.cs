/*
 * Start registers one virtual axis for each direction chosen in JoystickMoveAxis, so
 * CnInputManager.GetAxis reads this joystick instead of Input under those names. Drag events then
 * write into those same axis objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
	/* The on-screen touch joystick: dragging away from its own position sets the axes it drives,
	 * MovementRange pixels giving a full 1, and letting go sets them back to 0
	 */
	public class Joystick : MonoBehaviour, IDragHandler, IEndDragHandler
	{
		public string HorizontalAxisName = "Horizontal";
		public string VerticalAxisName = "Vertical";
		public ControlMovementDirection JoystickMoveAxis = ControlMovementDirection.Both;
		public float MovementRange = 50f;

		VirtualAxis _horizontalAxis;
		VirtualAxis _verticalAxis;

		void Start() {
			if ((JoystickMoveAxis & ControlMovementDirection.Horizontal) != 0) {
				_horizontalAxis = new VirtualAxis(HorizontalAxisName);
				CnInputManager.RegisterVirtualAxis(_horizontalAxis);
			}
			if ((JoystickMoveAxis & ControlMovementDirection.Vertical) != 0) {
				_verticalAxis = new VirtualAxis(VerticalAxisName);
				CnInputManager.RegisterVirtualAxis(_verticalAxis);
			}
		}

		/// <summary>
		/// Offsets come from Input.mousePosition, not from eventData. For example, 30 pixels right
		/// of the joystick with MovementRange 50 gives 0.6, while 80 pixels clamps to 1.
		/// </summary>
		public void OnDrag(PointerEventData eventData) {
			// A null axis means its direction was left out or Start has not run yet, so drags
			// leave it alone.
			if (_horizontalAxis != null)
				_horizontalAxis.Value = Mathf.Clamp((Input.mousePosition.x - transform.position.x) / MovementRange, -1f, 1f);
			if (_verticalAxis != null)
				_verticalAxis.Value = Mathf.Clamp((Input.mousePosition.y - transform.position.y) / MovementRange, -1f, 1f);
		}

		public void OnEndDrag(PointerEventData eventData) {
			if (_horizontalAxis != null)
				_horizontalAxis.Value = 0f;
			if (_verticalAxis != null)
				_verticalAxis.Value = 0f;
		}
	}
}
