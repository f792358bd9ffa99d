/*
 * Shows a held item on the player model: SetItem hands the stack to ItemGo and copies its mesh and
 * materials over. SetMesh stores the mesh's vertex colours as BaseLighting, and SetLight is
 * ignored until that has happened.
 */
using UnityEngine;

public class PlayerModel : GeneratedModel {

	public ItemGO ItemGo { get; set; }
	
	private void Start() {
		MeshFilter = ItemGo.GetComponentInChildren<MeshFilter>();
    }

	public override void SetMesh(Mesh mesh, params Material[] materials) {
		var mr = ItemGo.Model.GetComponentInChildren<Renderer>();
		mr.sharedMaterials = materials;
		MeshFilter.sharedMesh = mesh;
		BaseLighting = mesh.colors32;
    }

	public void SetItem(ItemStack itemStack, byte lightLevel) {
		ItemGo.ItemStack = itemStack;
		SetMesh(ItemGo.ModelMesh.mesh, ItemGo.CurrentMaterials);
		SetLightForcibly(lightLevel);
	}

	public override void SetLight(byte lightLevel) {
		if (BaseLighting == null) {
			return;
		}
		base.SetLight(lightLevel);
	}
}
