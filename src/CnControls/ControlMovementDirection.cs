/*
 * Flags enum of movement axes; Both (3) equals Horizontal | Vertical.
 */
using System;
namespace CnControls
{
	[Flags]
	public enum ControlMovementDirection
	{
		Horizontal = 1,
		Vertical = 2,
		Both = 3
	}
}
