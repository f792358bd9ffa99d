/*
 * Exposes block-set and item material arrays through one static instance. A second Awake throws,
 * and OnDestroy clears only its own reference.
 */
using System;
using UnityEngine;

public class AtlasResources : MonoBehaviour {
	public Material[] BlockSetMaterials;
	public Material[] ItemsMaterials;

	public static AtlasResources Instance {
		get;
		private set;
	}

	void Awake() {
		if (Instance == null)
			Instance = this;
		else
			throw new Exception("Dublicate AtlasResources instantiation");
	}

	void OnDestroy() {
		if (Instance == this)
			Instance = null;
	}
}
