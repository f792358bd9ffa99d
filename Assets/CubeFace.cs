/*
 * Numbers the six cube faces from 0 to 5, and CubeFaceMask gives each face its own bit so that
 * faces can be combined; for example, Top | Bottom is 16 | 32, which is 48.
 */
using System;

public enum CubeFace
{
    Front = 0,
    Back,
    Right,
    Left,
    Top,
    Bottom
}

[Flags]
public enum CubeFaceMask
{
    Front = 1 << (int)CubeFace.Front,
    Back = 1 << (int)CubeFace.Back,
    Right = 1 << (int)CubeFace.Right,
    Left = 1 << (int)CubeFace.Left,
    Top = 1 << (int)CubeFace.Top,
    Bottom = 1 << (int)CubeFace.Bottom
}
