/*
 * Crop with four growth stages, exposing its per-stage hitbox sizes, offsets and textures to
 * CropsBlock through the overridden properties. Every stage sits on the cell floor: e.g. stage 0
 * is 0.22 tall with offset -0.39, so its bottom is at -0.39 − 0.11 = -0.5.
 */
using System.Collections.Generic;
using Assets.Scripts.Enums;
using UnityEngine;

public class PotatoBlock : CropsBlock
{
    #region Fields

    private readonly Vector3[] _size = new[]
    {
        new Vector3(0.9f, 0.22f, 0.9f),
        new Vector3(0.9f, 0.38f, 0.9f),
        new Vector3(0.9f, 0.55f, 0.9f),
        new Vector3(0.9f, 0.95f, 0.9f)
    };

    private readonly Vector3[] _centerOffset = new[]
    {
        new Vector3(0f, -0.39f, 0f),
        new Vector3(0f, -0.31f, 0f),
        new Vector3(0f, -0.225f, 0f),
        new Vector3(0f, -0.025f, 0f)
    };

    private readonly Rect[] _textures = new Rect[4];

    #endregion

    #region Constructor

    public PotatoBlock(byte id) : base(id)
    {
    }

    #endregion

    protected override Vector3[] CenterOffset { get { return _centerOffset; } }
    protected override Vector3[] Size { get { return _size; } }
    protected override Rect[] Textures { get { return _textures; } }

    public override void SetFaces(params byte[] tc)
    {
        base.SetFaces(tc);

        // Stages 0 to 2 take atlas cells (8, 12), (9, 12) and (10, 12); the last stage takes (12,
        // 12).
        for (int i = 0; i < _textures.Length - 1; i++)
        {
            Textures[i] = ConvertCoords(Atlas, (short)(8 + i), 12, 1f, 1f);
        }

        Textures[_textures.Length - 1] = ConvertCoords(Atlas, 12, 12, 1f, 1f);
    }

    public override List<ItemStack> GetDropBlocks(byte blockMetaData)
    {
        List<ItemStack> drop;

        // Always one 242; metadata 7 adds a second 242 stack of 0 to 2, and a 2% roll (0 to 99
        // below 2) adds one 243, so up to three stacks.
        var tmpFallback = new List<ItemStack> { new ItemStack(IdDropped(blockMetaData), 1, 0) };

        drop = tmpFallback;


        if (blockMetaData == 7)
            drop.Add(new ItemStack(IdDropped(blockMetaData), (byte)UnityEngine.Random.Range(0, 3), 0));

        if (UnityEngine.Random.Range(0, 100) < 2)
            drop.Add(new ItemStack(243, 1, 0));

        return drop;
    }

    public override byte IdDropped(byte blockMetaData)
    {
        return 242;
    }
}
