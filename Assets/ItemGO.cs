/*
 * Drives the model held in the first-person hand. Assigning ItemStack swaps the mesh and materials
 * between a bare hand and the item's tool mesh. The animation methods play the build, dig, eat and
 * walk clips on the legacy Animation component. Awake must run before ItemStack is assigned,
 * because it caches the MeshFilter and Renderer under Model and builds the empty-hand materials.
 * OnEat and OnHitTargetBlock raise static events, so subscribers hear them from any instance.
 */
using UnityEngine;

public class ItemGO : MonoBehaviour
{
	private const string BuildAnimationStr = "BuildTool";

	private const string DigAnimationStr = "DigTool";

	private const string EatAnimationStr = "EatAnimation";

	private const string WalkAnimationStr = "WalkTool";

	public Transform Model;

	public Material Skins;

	private Mesh _emptyHandMesh;

	private Material[] _emptyMaterials;

	private Vector3 _initialRot;

	private ItemStack _itemStack;

	private Renderer _modelRenderer;

	public static event System.Action Eat;

	public static event System.Action HitTargetBlock;

	public Material[] CurrentMaterials { get; private set; }

	public bool IsLeftHanded
	{
		set
		{
		}
	}

	public bool IsWalk { get; private set; }

	public ItemStack ItemStack
	{
		get
		{
			return _itemStack;
		}
		set
		{
			// A null stack shows the bare hand. The hand mesh is rebuilt into _emptyHandMesh and
			// drawn with the single Skins material, which also becomes CurrentMaterials.
			if (value == null)
			{
				_modelRenderer.sharedMaterial = Skins;
				MeshData meshData = HandBuilder.BuildHand();
				_emptyHandMesh = meshData.ToMesh(_emptyHandMesh);
				MeshData.Dispose(meshData);
				ModelMesh.sharedMesh = _emptyHandMesh;
				CurrentMaterials = _emptyMaterials;
			}
			else
			{
				Item item = value.Item;
				_modelRenderer.sharedMaterials = item.GetMaterial();
				// The stack's durability is narrowed to a byte before the item builds its mesh.
				// The mesh data is disposed once it has been turned into a Mesh.
				MeshData meshData2 = item.BuildTool((byte)value.ItemDurability);
				ModelMesh.sharedMesh = meshData2.ToMesh(ModelMesh.sharedMesh);
				MeshData.Dispose(meshData2);
				CurrentMaterials = item.GetMaterial();
			}
			_itemStack = value;
		}
	}

	public MeshFilter ModelMesh { get; set; }

	private void Awake()
	{
		ModelMesh = Model.GetComponentInChildren<MeshFilter>();
		_modelRenderer = Model.GetComponentInChildren<Renderer>();
		MeshData meshData = HandBuilder.BuildHand();
		_emptyHandMesh = meshData.ToMesh(_emptyHandMesh);
		MeshData.Dispose(meshData);
		if (base.animation != null)
		{
			// Layer 1 lets the build clip take priority over clips on the default layer 0, such as
			// walking, when both play.
			base.animation[BuildAnimationStr].layer = 1;
		}
		_emptyMaterials = new Material[1] { Skins };
		_initialRot = base.transform.localRotation.eulerAngles;
		ReInit();
	}

	private void OnDestroy()
	{
		// This mesh is made in code, so it is destroyed explicitly rather than left to the
		// GameObject.
		Object.Destroy(_emptyHandMesh);
	}

	public void BuildAnimation(bool once)
	{
		// Passing once as true plays a single pass, and false loops until the matching stop method
		// is called.
		base.animation[BuildAnimationStr].wrapMode = ((!once) ? WrapMode.Loop : WrapMode.Once);
		base.animation.Play(BuildAnimationStr);
	}

	public void DigAnimation(bool once)
	{
		base.animation[DigAnimationStr].wrapMode = ((!once) ? WrapMode.Loop : WrapMode.Once);
		base.animation.Play(DigAnimationStr);
	}

	public void EatAnimation(bool once)
	{
		base.animation[EatAnimationStr].wrapMode = ((!once) ? WrapMode.Loop : WrapMode.Once);
		base.animation.Play(EatAnimationStr);
	}

	public void OnEat()
	{
		if (ItemGO.Eat != null)
		{
			ItemGO.Eat();
		}
	}

	public void OnHitTargetBlock()
	{
		if (ItemGO.HitTargetBlock != null)
		{
			ItemGO.HitTargetBlock();
		}
	}

	public void ReInit()
	{
	}

	public void StopBuildAnimation()
	{
		// A looping clip is switched to Once, so it finishes its current pass and stops instead of
		// being cut off. A clip already set to Once is left alone.
		if (base.animation[BuildAnimationStr].wrapMode == WrapMode.Loop)
		{
			base.animation[BuildAnimationStr].wrapMode = WrapMode.Once;
		}
	}

	public void StopDigAnimation()
	{
		if (base.animation[DigAnimationStr].wrapMode == WrapMode.Loop)
		{
			base.animation[DigAnimationStr].wrapMode = WrapMode.Once;
		}
	}

	public void StopEatAnimation()
	{
		if (base.animation[EatAnimationStr].wrapMode == WrapMode.Loop)
		{
			base.animation[EatAnimationStr].wrapMode = WrapMode.Once;
		}
	}

	public void WalkAnimation(bool state)
	{
		if (state)
		{
			base.animation.CrossFade(WalkAnimationStr);
		}
		else
		{
			base.animation.Stop(WalkAnimationStr);
		}
		IsWalk = state;
	}

	public void StopAllAnimations()
	{
		StopBuildAnimation();
		StopDigAnimation();
		StopEatAnimation();
		WalkAnimation(false);
	}
}
