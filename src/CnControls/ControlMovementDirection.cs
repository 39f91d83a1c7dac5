/*
 * Flag values for allowed movement axes; Both is Horizontal | Vertical (1 | 2 = 3).
 */
using System;

namespace CnControls {

	[Flags]
	public enum ControlMovementDirection {
		Horizontal = 1,
		Vertical = 2,
		Both = 3
	}
}
