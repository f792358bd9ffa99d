/*
 * BreakableBlock with a zero drop quantity and its material fixed to Ice.
 */
using Assets.Scripts.Enums;

public class IceBlock : BreakableBlock {
	public IceBlock (byte id) : base (id, BlockMaterial.Ice) { }
}
