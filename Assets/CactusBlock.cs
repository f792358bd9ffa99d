/*
 * Block subtype that only fixes its material to Cactus and adds no behaviour.
 */
using UnityEngine;
internal class CactusBlock : Block {
	public CactusBlock (byte id) : base (id, BlockMaterial.Cactus) {
	}
}
