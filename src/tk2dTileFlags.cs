/*
 * Tile flip and rotation bit flags in bits 24 to 26, which combine with OR.
 */
using System;

#pragma warning disable 1591

[Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26
}

#pragma warning restore 1591
