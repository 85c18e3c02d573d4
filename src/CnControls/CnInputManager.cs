using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
	/* Reads the virtual axes by name; an axis that no control registered comes from Input
	 */
	public static class CnInputManager
	{
		static Dictionary<string, VirtualAxis> _virtualAxes = new Dictionary<string, VirtualAxis>();

		/* A later axis under the same name replaces the earlier one
		 */
		public static void RegisterVirtualAxis(VirtualAxis virtualAxis) {
			_virtualAxes[virtualAxis.Name] = virtualAxis;
		}

		public static float GetAxis(string axisName) {
			VirtualAxis virtualAxis;
			if (_virtualAxes.TryGetValue(axisName, out virtualAxis))
				return virtualAxis.Value;
			return Input.GetAxis(axisName);
		}
	}
}
