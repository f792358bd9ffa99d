/*
 * Plain block subclass that only forwards its id and material to Block.
 */
using UnityEngine;

public class ContainerBlock : Block
{
	public ContainerBlock( byte id, BlockMaterial material )
		: base( id, material )
	{

	}
}
