/*
 * Connects world events to gameplay effects. It spawns droppable items for harvested blocks,
 * removed blocks with inventories, killed or harvested mobs, player death and toolbox long
 * presses. It also keeps tile entities and interactable items in step with blocks being added and
 * removed. Tile entities are driven by hooking their UpdateEntity to TimeController.Tick when
 * added and unhooking it when removed, and each furnace also has its state event tied to its
 * block. Awake finds Map and Toolbox and subscribes to static Chunk events, Start subscribes to
 * map, toolbox, mob and player events, and OnDestroy undoes them.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class SurvivalController : MonoBehaviour
{
	private const string DroppableItemId = "Item";
	
	public event Action PlayerDie;

	private Map _map;
	private Toolbox _toolBox;

	private Vector2 _screenCenter;	
	private static readonly Vector3 ScaleVector = new Vector3(0.2f, 0.4f, 0.2f);
	/// <summary>
	/// Static and rewritten in place by each drop that needs a throw direction.
	/// </summary>
	static Vector3 _directionVector = new Vector3(1, 1, 1);


	private void Awake()
	{
		_map = (Map)FindObjectOfType(typeof(Map));
		_toolBox = (Toolbox)FindObjectOfType(typeof(Toolbox));

		InteractableItem.Map = _map;
		Chunk.NotifyAddTileEntity += AddTileEntity;
		Chunk.NotifyRemoveTileEntity += RemoveTileEntity;
		Chunk.NotifyAddInteractableItem += AddInteractableItem;
		Chunk.NotifyRemoveInteractableItem += RemoveInteractableItem;

		_screenCenter = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
	}

	private void Start()
	{
		_map.BlockRemoved += OnBlockRemove;
		_map.BlockAdded += OnBlockAdd;
		_map.BlockHarvested += OnBlockHarvested;
		_toolBox.LongPress += OnPaletteLongPress;
		Mob.Killed += MobOnKilled;
		Mob.Harvested += MobOnHarvested;
		Player.Instance.DieAction += OnPlayerDie;
	}

	private void MobOnHarvested(Mob mob)
	{
		var harvestedResources = mob.GetResources();

		if (harvestedResources == null) return;

	    for (var i = 0; i < harvestedResources.Count; i++)
		{
			var itemStack = harvestedResources[i];
			AddDroppableItem(itemStack, mob.transform.position);
		}
	}

	/// <summary>
	/// Static events on Chunk and Mob would otherwise keep calling this destroyed component.
	/// Player.Instance may already be gone when this runs.
	/// </summary>
	private void OnDestroy()
	{
		_map.BlockRemoved -= OnBlockRemove;
		_map.BlockAdded -= OnBlockAdd;
		_map.BlockHarvested -= OnBlockHarvested;
		_toolBox.LongPress -= OnPaletteLongPress;
		Mob.Killed -= MobOnKilled;
		Mob.Harvested -= MobOnHarvested;

		if (Player.Instance != null)
		{
			Player.Instance.DieAction -= OnPlayerDie;
		}
		Chunk.NotifyAddTileEntity -= AddTileEntity;
		Chunk.NotifyRemoveTileEntity -= RemoveTileEntity;
		Chunk.NotifyAddInteractableItem -= AddInteractableItem;
		Chunk.NotifyRemoveInteractableItem -= RemoveInteractableItem;
	}

	public void AddInteractableItem(Block block, Vector3i position, Chunk chunk)
	{
		chunk.AddInteractableItem(new InteractableItem(block, position));
	}

	public void RemoveInteractableItem(InteractableItem interactableItem, Chunk chunk)
	{
		chunk.RemoveInteractableItem(interactableItem);
	}

	/// <summary>
	/// Throws a copy of every inventory and armor stack from the player's position. Each copy flies
	/// along the look direction rotated by one random angle on all three axes. The inventory is
	/// then emptied and PlayerDie is raised.
	/// </summary>
	private void OnPlayerDie()
	{
		var inventory = Player.Instance.Inventory;
		var ray = Player.Instance.Camera.ScreenPointToRay(_screenCenter);
		// Only the horizontal part of the look ray is kept, with a fixed upward 0.5, and the
		// result is then scaled: a ray along (1, 0, 0) gives (1, 0.5, 0) and then (0.2, 0.2, 0).
		_directionVector.Set(ray.direction.x, 0.5f, ray.direction.z);
		_directionVector.x *= ScaleVector.x;
		_directionVector.y *= ScaleVector.y;
		_directionVector.z *= ScaleVector.z;

		for (var i = 0; i < inventory.Contents.Length; i++)
		{
			var stack = inventory.Contents[i];
			if (stack == null)
			{
				continue;
			}
			var su = AddDroppableItem(stack.Copy(), Player.Instance.transform.position, true);
			var angle = Random.Range(0f, 360f);
			su.DropItem(Quaternion.Euler(angle, angle, angle) * _directionVector);

		}
		
		for (var i = 0; i < inventory.ArmorContents.Length; i++)
		{
			var stack = inventory.ArmorContents[i];
			if (stack == null)
			{
				continue;
			}
			var su = AddDroppableItem(stack.Copy(), Player.Instance.transform.position, true);
			var angle = Random.Range(0f, 360f);
			su.DropItem(Quaternion.Euler(angle, angle, angle) * _directionVector);

		}
		
		inventory.Clear();
		inventory.CheckInventoryItems();

		if (PlayerDie != null)
		{
			PlayerDie();
		}
	}
	
	/// <summary>
	/// Drops a copy straight along the look direction with no random spin, then removes the pressed
	/// stack from the inventory. A null stack is ignored.
	/// </summary>
	public void OnPaletteLongPress(ItemStack itemStack)
	{
		if (itemStack == null) return;
		
		var ray = Player.Instance.Camera.ScreenPointToRay(_screenCenter);
		_directionVector.Set(ray.direction.x, 0.5f, ray.direction.z);
		_directionVector.x *= ScaleVector.x;
		_directionVector.y *= ScaleVector.y;
		_directionVector.z *= ScaleVector.z;

		var droppedSu = AddDroppableItem(itemStack.Copy(), Player.Instance.transform.position, true);
		droppedSu.DropItem(_directionVector);

		Player.Instance.Inventory.RemoveItemStackFromInventory(itemStack);
		Player.Instance.Inventory.CheckInventoryItems();
	}

	private void OnFurnaceChangedState(FurnaceTileEntity furnaceTileEntity)
	{
		// Tile entity coordinates are local to the chunk, so they are turned into world
		// coordinates before the block state is set from whether burn time is above zero.
		var furnaceWorldPos = Chunk.ToWorldPosition(furnaceTileEntity.Chunk.Position, furnaceTileEntity.X, furnaceTileEntity.Y, furnaceTileEntity.Z);
		FurnaceBlock.UpdateFurnaceBlockState(furnaceTileEntity.FurnaceBurnTime > 0, _map, furnaceWorldPos.x, furnaceWorldPos.y, furnaceWorldPos.z);
	}

	private void MobOnKilled(Mob mob)
	{
		var resources = mob.GetLoot();

		if (resources != null)
		{
			for (var i = 0; i < resources.Count; i++)
			{
				var itemStack = resources[i];
				var droppableItem = AddDroppableItem(itemStack, mob.transform.position);
			}
		}

		mob.Chunk.WasChanged = true;
	}


	/// <summary>
	/// Spawns the harvested stacks at the block's Unity position, then lets the held item react to
	/// the destroyed block and has the inventory check its items.
	/// </summary>
	private void OnBlockHarvested(Vector3i position, System.Collections.Generic.List<ItemStack> itemStacks, byte id)
	{
		for (var i = 0; i < itemStacks.Count; i++)
		{
			var droppableItem = AddDroppableItem(itemStacks[i], Vector3i.Map2UnityPosition(position));
		}
		if (Player.Instance.Inventory.CurrentItem != null)
		{
			Player.Instance.Inventory.CurrentItem.OnBlockDestroyed(_map, id, position);
			Player.Instance.Inventory.CheckInventoryItems();
		}
	}

	private void OnBlockRemove(Vector3i position, BlockData blockData)
	{
		// A removed block with a tile entity spills any inventory contents, stops getting ticks
		// and is taken out of its chunk. A furnace also loses its state handler.
		if (blockData.HasTileEntity)
		{
			var chunkPosition = Chunk.ToChunkPosition(position);
			var chunk = _map.GetChunk(chunkPosition);
			var tileEntity = chunk.GetChunkBlockTileEntity(position);

			if (tileEntity != null)
			{
				if (tileEntity.HasInventory)
				{
					for (var i = 0; i < ((IInventory)tileEntity).Contents.Length; i++)
					{
						var stack = ((IInventory)tileEntity).Contents[i];
						if (stack != null)
						{
							AddDroppableItem(stack, Vector3i.Map2UnityPosition(position), true);
						}
					}

				}
				TimeController.Instance.Tick -= tileEntity.UpdateEntity;

				chunk.RemoveTileEntity(tileEntity);

				if (tileEntity is FurnaceTileEntity)
				{
					((FurnaceTileEntity)tileEntity).NotifyFurnaceChangeState -= OnFurnaceChangedState;
				}
			}
		} 
		else if (blockData.Block.NeedsRandomTicks)
		{
			var chunkPosition = Chunk.ToChunkPosition(position);
			var chunk = _map.GetChunk(chunkPosition);
			
			// Only the first interactable item at the removed position is removed; the loop ends
			// right after it.
			int cnt = chunk.InteractableItems.Count;
			for (int i = 0; i < cnt; i++)
			{
				var item = chunk.InteractableItems[i];
				if (item.Position == position)
				{
					chunk.RemoveInteractableItem(item);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Finds the chunk for a Unity-space position by converting it to map coordinates and then to a
	/// chunk position. It then creates an Item entity there and fills it with the stack.
	/// </summary>
	public DroppableItem AddDroppableItem(ItemStack itemStack, Vector3 position, bool isDrop = false)
	{
		var positionChunkPosition = Chunk.ToChunkPosition(Vector3i.Unity2MapPosition(position));
		var chunk = _map.GetChunk(positionChunkPosition);
		var item = (DroppableItem)EntityList.Instance.Instantiate(DroppableItemId, position, chunk);
		item.Initialize(itemStack, isDrop, -1L);
		return item;
	}

	/// <summary>
	/// A new block gets a fresh tile entity, or a new interactable item if it needs random ticks.
	/// Any other block clears an interactable item left at its position.
	/// </summary>
	private void OnBlockAdd(Vector3i position, BlockData blockData)
	{
		var chunkPosition = Chunk.ToChunkPosition(position);
		var chunk = _map.GetChunk(chunkPosition);

		if (blockData.HasTileEntity)
		{
			var tileEntity = blockData.Block.CreateTileEntity(_map, 0);
			AddTileEntity(tileEntity, chunk, position);
		}
		else if (blockData.Block.NeedsRandomTicks)
		{
			var ii = new InteractableItem(blockData.Block, position);
			chunk.AddInteractableItem(ii);
		}
		else
		{
			int cnt = chunk.InteractableItems.Count;
			for (int i = 0; i < cnt; i++)
			{
				var item = chunk.InteractableItems[i];
				if (item.Position == position)
				{
					chunk.RemoveInteractableItem(item);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Also serves as the Chunk.NotifyAddTileEntity handler. The tick subscription made here must
	/// be matched by RemoveTileEntity or OnBlockRemove.
	/// </summary>
	public void AddTileEntity(TileEntity tileEntity, Chunk chunk, Vector3i position)
	{
		TimeController.Instance.Tick += tileEntity.UpdateEntity;
		chunk.AddTileEntity(tileEntity, position);
		
		if (tileEntity is FurnaceTileEntity)
		{
			((FurnaceTileEntity)tileEntity).NotifyFurnaceChangeState += OnFurnaceChangedState;
		}
	}

	public void RemoveTileEntity(TileEntity tileEntity, Chunk chunk)
	{
		TimeController.Instance.Tick -= tileEntity.UpdateEntity;
		chunk.RemoveTileEntity(tileEntity);
		if (tileEntity is FurnaceTileEntity)
		{
			((FurnaceTileEntity)tileEntity).NotifyFurnaceChangeState -= OnFurnaceChangedState;
		}
	}
}
