/*
 * Describes one reusable effect: its type tag, whether it is playing, and every particle system
 * under it, collected once in Awake.
 */
using UnityEngine;

public class ParticleType : MonoBehaviour
{
	public EnumParticleType Type;
	public ParticleSystem[] ParticleSystems { get; protected set; }
	public bool IsPlaying { get; set; }
	
	
	void Awake()
	{
		ParticleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
	}

	#region Nested type: EnumParticleType

	public enum EnumParticleType
	{
		TorchParticle,
		FurnaceParticle
	}

	#endregion
}
