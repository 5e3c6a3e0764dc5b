/*
 * Declares UI enums: anchor flags combined by bitwise OR, where All (15) is the four edge flags
 * together, plus control orientation and drag-and-drop states.
 */
using System;

[Flags]
public enum dfAnchorStyle
{
	Top = 1,
	Bottom = 2,
	Left = 4,
	Right = 8,
	All = 15,
	CenterHorizontal = 64,
	CenterVertical = 128,
	Proportional = 256,
	None = 0,
}

public enum dfControlOrientation
{
	Horizontal = 0,
	Vertical = 1,
}

public enum dfDragDropState
{
	None = 0,
	Dragging = 1,
	Dropped = 2,
	Denied = 3,
	Cancelled = 4,
	CancelledNoTarget = 5,
}
