/*
 * Defines a rotatable wooden container block that supplies a new ChestTileEntity and refuses
 * placement on a bottom face or on a clicked chest.
 */
using UnityEngine;

public class ChestBlock : DirectionalBlock, ITileEntityProvider
{
	public ChestBlock( byte id )
		: base( id, BlockMaterial.Wood )
	{
		this.BlockContainer = true;
	}

	public override bool CanBePlaced( Map map, CardinalDirections side, Vector3i hitPosition )
	{
		var canPlace = !( map.GetBlock( hitPosition ) is ChestBlock );
		return base.CanBePlaced( map, side, hitPosition ) && side != CardinalDirections.Bottom && canPlace;
	}

	public TileEntity CreateNewTileEntity( Map map )
	{
		var tileEntity = new ChestTileEntity();

		return tileEntity;
	}

	public override bool OnBlockActivated( Map map, Vector3i position, byte metadata )
	{
		OnBlockClicked( this.Id, position, metadata );

		// OnBlockClicked runs in every game type, but the click is reported as handled only in
		// survival.
		return Globals.GameType == GameType.Survival ? true : false;
	}
}
