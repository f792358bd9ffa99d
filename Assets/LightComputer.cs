/*
 * Computes two kinds of per-block light, sky light and emitted block light, on a 0–15 scale over
 * the static Map, and turns light levels into brightness. A block whose y is at or above its
 * column's height-map value counts as full sun. Elsewhere, sky light is one step below the
 * brightest transparent neighbour: Smooth and ComputeLightForChunk only raise levels outward,
 * while RecomputeLight re-derives them after an edit. Block light comes from BlockSet.Luminous
 * emitters and is spread by SmoothBlockLight or rebuilt by RecomputeBlockLight. Chunklets holding
 * non-empty blocks touched by a pass are flagged dirty afterwards. Map must be assigned before any
 * call, and LightCoef is a shared mutable table.
 */
using System.Collections.Generic;
using Assets.Scripts.Tools;

public class LightComputer
{
    /// <summary>
    /// Levels run from MIN_LIGHT to MAX_LIGHT, and each block away from a source costs STEP_LIGHT.
    /// </summary>
    public const byte MAX_LIGHT = 15;
    public const byte MIN_LIGHT = 0;
    /// <summary>
    /// The strongest level that spreads from sunlit cells, one step below full sun.
    /// </summary>
    public const int MAX_SMOOTH_LIGHT = 14;
    public const byte STEP_LIGHT = 1;
    /// <summary>
    /// Returned by GetAlphaBlockLightLevel for opaque blocks. It lies outside the 0–15 range, so it
    /// cannot be mistaken for a real light level.
    /// </summary>
    public const byte AlphaBlockLight_SolidCase = 255;
    public const float MinLightLevelFrom = 0.8f;
    public const float MinLightLevelStep = 0.005f;
    public const float MinLightLevelTo = 0.845f;
    public const byte DefaultLight = 10;
    /// <summary>
    /// Brightness multiplier indexed by light level 0–15. SetLightCoef and SetUnknownLightIntensity
    /// rewrite it in place, so every reader sees the changes.
    /// </summary>
    public static readonly float[] LightCoef = new[]
                                                   {
                                                       6.68800000e-02f,
                                                       8.00960000e-02f,
                                                       9.59230000e-02f,
                                                       1.14878000e-01f,
                                                       1.37579000e-01f,
                                                       1.64765000e-01f,
                                                       1.97323000e-01f,
                                                       2.36315000e-01f,
                                                       2.83012000e-01f,
                                                       3.38937000e-01f,
                                                       4.05912000e-01f,
                                                       4.86123000e-01f,
                                                       5.82183000e-01f,
                                                       6.97225000e-01f,
                                                       8.35000000e-01f,
                                                       1.00000000e+00f
                                                   };
    /// <summary>
    /// Working state for RecomputeBlockLight, shared across calls: the chunklets to flag and the
    /// stack of positions still to visit. Both are used only while holding the lock on this set.
    /// </summary>
    private static readonly HashSet<Vector3i> _chunkletsToDirtyBlockLight = new HashSet<Vector3i>();
    private static readonly Stack<Vector3i> BlocksSet = new Stack<Vector3i>();

    /// <summary>
    /// Every method reads and writes blocks through this map, so it must be set first.
    /// </summary>
    public static Map Map { get; set; }

    /// <summary>
    /// Rebuilds entries 14 down to 1 as a geometric series from entry 15, which is left unchanged.
    /// With 0.8, entry 14 becomes 0.8 and entry 13 becomes 0.64, and so on. Entry 0 is left for
    /// SetUnknownLightIntensity.
    /// </summary>
    public static void SetLightCoef(float darkAreaBrightness)
    {
        // The loop runs downward because each entry depends on the one above it, which must
        // already be rewritten.
        for (var i = LightCoef.Length - 2; i > 0; i--)
        {
            LightCoef[i] = LightCoef[i + 1] * darkAreaBrightness;
        }
    }

    public static void SetUnknownLightIntensity(int skyLightOffset)
    {
        // Copies the coefficient of level 13 + offset into slot 0, floored at index 0. Offset 0
        // copies LightCoef[13], and offset -20 copies LightCoef[0] onto itself.
        LightCoef[0] = LightCoef[UnityEngine.Mathf.Max(0, 15 + skyLightOffset - 2)];
    }

    /// <summary>
    /// Gives the height-map value of the block's column. Positions outside valid chunks return 256,
    /// so no y inside the 0–255 world counts as sunlit there.
    /// </summary>
    public static short GetHeightFromHeightMap(Vector3i worldPos)
    {
        var chunkPos = Chunk.ToChunkPosition(worldPos);
        if (!Map.IsCorrectChunkPosition(chunkPos)) return 256;
        var localPos = Chunk.ToLocalPosition(worldPos);
        var curChunk = Map.GetChunk(chunkPos);
        return curChunk.HeightMap[localPos.x][localPos.z];
    }

    /// <summary>
    /// True when the block sits at or above its column's height-map value, meaning it has open sky.
    /// </summary>
    public static bool IsSunLight(Vector3i pos)
    {
        return GetHeightFromHeightMap(pos) <= pos.y;
    }

    /// <summary>
    ///     Наследие. Не использовать
    /// </summary>
    public static void RecomputeNearestLights(Vector3i pos)
    {
        var set = new HashSet<Vector3i>();
        for (var i = 0; i < Vector3i.Directions.Length; ++i)
        {
            var curPos = pos + Vector3i.Directions[i];
            RecomputeLightInternal(curPos, curPos, set);
        }
        foreach (var p in set)
            Map.GetChunkletData(p).SetLightDirty();
    }

    /// <summary>
    /// Re-derives sky light by a depth-first walk from pos, with distances measured from startPos.
    /// Afterwards it marks each collected chunklet light-dirty.
    /// </summary>
    public static void RecomputeLight(Vector3i startPos, Vector3i pos)
    {
        var set = new HashSet<Vector3i>();
        RecomputeLightInternal(startPos, pos, set);
        foreach (var p in set)
            Map.GetChunkletData(p).SetLightDirty();
    }

    /// <summary>
    /// Stub blocks, opaque blocks and blocks more than MAX_LIGHT Manhattan steps from startPos end
    /// the walk. Partly transparent blocks take their neighbours' light and also stop it. Recursion
    /// continues only through blocks whose level changed.
    /// </summary>
    private static void RecomputeLightInternal(Vector3i startPos, Vector3i pos, HashSet<Vector3i> chunkletsToDirty)
    {
        var block = Map.GetBlockData(pos.x, pos.y, pos.z);

        if (block.IsStub) return;

        // Chunklets of non-empty blocks are recorded even when the block is opaque, so their
        // meshes get rebuilt.
        if (!block.IsEmpty)
            chunkletsToDirty.Add(Chunklet.ToChunkletPosition(pos.x, pos.y, pos.z));
        if (block.IsPartlyTransparent)
        {
            ComputePartialSkyLight(pos, block);
            return;
        }
        if (!block.IsTransparent) return;

        //Досчитываем блоки по самое не могу
        if (Vector3i.ManhattanDistance(startPos, pos) > MAX_LIGHT) return;

        // A sunlit cell always gets MAX_LIGHT. Any other cell gets the brightest neighbour minus
        // one. A neighbour in sun counts as MAX_LIGHT, and an opaque or stub neighbour counts as
        // 0, which gives -1 and so never wins over the starting 0.
        var orgLight = block.SkyLight;
        byte curLight;        
        if (GetHeightFromHeightMap(pos) <= pos.y) curLight = MAX_LIGHT;
        else
        {
            var max = 0;
            for (var i = 0; i < Vector3i.Directions.Length; i++)
            {
                var curPos = pos + Vector3i.Directions[i];
                byte cur;
                if (GetHeightFromHeightMap(curPos) <= curPos.y) cur = MAX_LIGHT;
                else
                {
                    var tmp = Map.GetBlockData(curPos.x, curPos.y, curPos.z);
                    cur = tmp.IsStub ? MIN_LIGHT : tmp.IsTransparent ? tmp.SkyLight : MIN_LIGHT;
                }
                max = UnityEngine.Mathf.Max(max, cur - STEP_LIGHT);
                // 14 is the highest value any neighbour can give, so the remaining directions
                // cannot raise it. For example, neighbours at 7 and in sun give 14 and stop the
                // scan.
                if (max == MAX_SMOOTH_LIGHT) break;
            }
            curLight = (byte)max;
        }
        // Spreading only on change is what makes the recursion end. Once a block's level is
        // stable, no further neighbours are revisited through it.
        if (orgLight != curLight)
        {
            block.SkyLight = curLight;
            Map.SetBlockLite(block, pos);
            for (var i = 0; i < Vector3i.Directions.Length; i++)
                RecomputeLightInternal(startPos, pos + Vector3i.Directions[i], chunkletsToDirty);
        }
    }

    private static void SetLightDirty(int blockX, int blockY, int blockZ)
    {
        var data = Map.GetChunkletData(Chunklet.ToChunkletPosition(blockX, blockY, blockZ));
        data.SetLightDirty();
    }

    /// <summary>
    ///     Устанавливает максимальный уровень освещения блока, если он меньше устанавливаемого уровня
    /// </summary>
    /// <returns>
    /// Если уровень освещенности блока изменен, то возвращает true,
    /// в противном случае (когда на блоке установлен уровень равный или выше) - false
    /// </returns>
    public static bool SetMaxLight(byte light, BlockData blockData, Vector3i worldPos)
    {
        // Sunlit blocks are never lowered or raised here, so the result is false.
        if (IsSunLight(worldPos)) return false;
        if (blockData.SkyLight < light)
        {
            blockData.SkyLight = light;
            Map.SetBlockLite(blockData, worldPos);
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null dirty disables chunklet tracking entirely. LightDirty calls SetLightDirty, and any
    /// other status calls SetDirty on each touched chunklet.
    /// </summary>
    public static void Smooth(int x, int y, int z, byte light, Chunklet.DirtyStatus? dirty)
    {
        var chunkletsToDirty = dirty != null? new HashSet<Vector3i>() : null;
        SmoothInternal(new Vector3i(x, y, z), light, chunkletsToDirty);
        if (chunkletsToDirty != null)
        {
            foreach (var c in chunkletsToDirty)
            {
                var chle = Map.GetChunkletData(c);
                if (dirty == Chunklet.DirtyStatus.LightDirty) chle.SetLightDirty();
                else chle.SetDirty();
            }
        }
    }

    /// <summary>
    /// Writes light into the neighbours of pos, not into pos itself, then recurses from each
    /// neighbour it raised with one level less. Starting at 14, cells two steps away get 13, and so
    /// on. The walk ends at 0 or outside y 0–255.
    /// </summary>
    private static void SmoothInternal(Vector3i pos, byte light, HashSet<Vector3i> chunkletsToDirty)
    {
        if (light <= 0) return;
        if (pos.y < 0 || pos.y >= 256) return;

        for (var i = 0; i < Vector3i.Directions.Length; i++)
        {
            var curPos = pos + Vector3i.Directions[i];
            var curBlock = Map.GetBlockData(curPos.x, curPos.y, curPos.z);
            if (curBlock.IsStub) continue;
            // Partly transparent blocks are recomputed from their neighbours instead of being
            // raised, and the walk does not pass through them.
            if (curBlock.IsPartlyTransparent) ComputePartialSkyLight(curPos, curBlock);
            else if (curBlock.IsTransparent && SetMaxLight(light, curBlock, curPos))
                SmoothInternal(curPos, (byte)(light - STEP_LIGHT), chunkletsToDirty);
            // Every non-empty neighbour's chunklet is collected, whether or not its light changed.
            if (curBlock.IsEmpty || chunkletsToDirty == null) continue;
            chunkletsToDirty.Add(Chunklet.ToChunkletPosition(curPos.x, curPos.y, curPos.z));
        }
    }
    /// <summary>
    /// The block-light counterpart of SmoothInternal. It has no sun check and no collected set, and
    /// marks each non-empty neighbour's chunklet light-dirty at once, possibly several times.
    /// </summary>
    public static void SmoothBlockLight(Vector3i pos, byte light)
    {
        if (light <= 0) return;
        if (pos.y < 0 || pos.y >= 256) return;

        for (var i = 0; i < Vector3i.Directions.Length; i++)
        {
            var curPos = pos + Vector3i.Directions[i];
            var curBlock = Map.GetBlockData(curPos.x, curPos.y, curPos.z);
            if (curBlock.IsStub) continue;
            if (curBlock.IsPartlyTransparent) ComputePartialBlockLight(curPos, curBlock);
            else if (curBlock.IsTransparent && SetMaxBlockLight(light, curBlock, curPos))
                SmoothBlockLight(curPos, (byte)(light - STEP_LIGHT));
            if (!curBlock.IsEmpty)
                SetLightDirty(curPos.x, curPos.y, curPos.z);
        }
    }

    /// <summary>
    /// Raises only. It writes through the owning chunk and sets WasChanged on it, and returns
    /// whether the level went up.
    /// </summary>
    public static bool SetMaxBlockLight(byte light, BlockData blockData, Vector3i pos)
    {
        if (blockData.BlockLight < light)
        {
            blockData.BlockLight = light;
            var chunk = Map.GetChunk(Chunk.ToChunkPosition(pos));
            chunk.SetBlockLite(blockData, Chunk.ToLocalPosition(pos));
            chunk.WasChanged = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// An iterative version of the sky-light walk for block light, using the shared stack to avoid
    /// deep recursion. A block keeps its own Luminous emission or the brightest neighbour value
    /// minus one. The walk still stops at MAX_LIGHT Manhattan steps from startPos.
    /// </summary>
    public static void RecomputeBlockLight(Vector3i startPos)
    {
        // The lock serialises callers because the stack and the chunklet set are static and
        // cleared at the start of each run.
        lock (_chunkletsToDirtyBlockLight)
        {
            BlocksSet.Clear();
            BlocksSet.Push(startPos);
            _chunkletsToDirtyBlockLight.Clear();
            // Caches the last chunk looked up, so runs of positions in one chunk skip
            // Map.GetChunk. The sentinel key int.MinValue forces a lookup on first use.
            var chunkPos = new Tuple<Vector2i, Chunk>(new Vector2i(int.MinValue, int.MinValue), null);
            while (BlocksSet.Count > 0)
            {
                var pos = BlocksSet.Pop();

                BlockData block;
                var globalChunkPos = Chunk.ToChunkPosition(pos.x, pos.z);
                // Columns outside Map.Limits are read as the stub block, so the walk stops there.
                if(!Map.Limits.Contains(globalChunkPos)) block = ChunkletStub.StubBlockData;
                else
                {
                    if(globalChunkPos != chunkPos.First)
                    {
                        chunkPos.First = globalChunkPos;
                        chunkPos.Second = Map.GetChunk(globalChunkPos);
                    }
                    block = chunkPos.Second.GetBlock(Chunk.ToLocalPosition(pos.x, pos.y, pos.z));
                }

                if (block.IsStub) continue;
                if (!block.IsEmpty) _chunkletsToDirtyBlockLight.Add(Chunklet.ToChunkletPosition(pos.x, pos.y, pos.z));
                if (block.IsPartlyTransparent)
                {
                    ComputePartialBlockLight(pos, block);
                    continue;
                }
                if (!block.IsTransparent) continue;

                //Досчитываем блоки по самое не могу
                if (UnityEngine.Mathf.Abs(pos.x - startPos.x) + UnityEngine.Mathf.Abs(pos.y - startPos.y) + UnityEngine.Mathf.Abs(pos.z - startPos.z) > MAX_LIGHT) continue;

                var orgLight = block.BlockLight;
                byte curLight = 0;
                // Emitters start at their own emission value, and all other blocks start at 0.
                if (!block.IsEmpty && BlockSet.Luminous.ContainsKey(block.Id)) curLight = BlockSet.Luminous[block.Id];

                for (var i = 0; i < Vector3i.Directions.Length; i++)
                {
                    var curPos = pos + Vector3i.Directions[i];
                    globalChunkPos = Chunk.ToChunkPosition(curPos.x, curPos.z);
                    BlockData b;
                    if(!Map.Limits.Contains(globalChunkPos)) b = ChunkletStub.StubBlockData;
                    else
                    {
                        if(globalChunkPos != chunkPos.First)
                        {
                            chunkPos.First = globalChunkPos;
                            chunkPos.Second = Map.GetChunk(globalChunkPos);
                        }
                        b = chunkPos.Second.GetBlock(Chunk.ToLocalPosition(curPos.x, curPos.y, curPos.z));
                    }

                    // Transparent neighbours pass their light minus one. Opaque emitters pass
                    // their emission minus one, and other opaque blocks pass 0. A neighbour at 9
                    // next to an emitter of 12 gives max(8, 11) = 11.
                    var tmp = b.IsTransparent
                                  ? b.BlockLight - STEP_LIGHT
                                  : BlockSet.Luminous.ContainsKey(b.Id) ? BlockSet.Luminous[b.Id] - STEP_LIGHT : 0;
                    curLight = (byte)UnityEngine.Mathf.Max(curLight, tmp);
                    // The scan over neighbours stops once the value reaches 13.
                    if (curLight >= 13) break;
                }
                // Changed blocks are written back and all their neighbours are pushed. A position
                // can therefore be visited many times until the levels settle.
                if (orgLight != curLight)
                {
                    block.BlockLight = curLight;
                    var chunk = Map.GetChunk(Chunk.ToChunkPosition(pos));
                    chunk.SetBlockLite(block, Chunk.ToLocalPosition(pos));
                    chunk.WasChanged = true;
                    for (var i = 0; i < Vector3i.Directions.Length; i++)
                        BlocksSet.Push(pos + Vector3i.Directions[i]);
                }
            }
            // Flagging happens only after the walk, so each chunklet is marked once per run.
            foreach (var v in _chunkletsToDirtyBlockLight)
                Map.GetChunkletData(v).SetLightDirty();
        }
    }

    /// <summary>
    /// Sets the block's sky light to the brightest qualifying neighbour, with no step down.
    /// Neighbours with id 255, opaque neighbours and the last entry of Directions are skipped. With
    /// no qualifying neighbour the result is 0.
    /// </summary>
    public static void ComputePartialSkyLight(Vector3i pos, BlockData blockData)
    {
        byte max = 0;
        for (var i = 0; i < Vector3i.Directions.Length - 1; i++)
        {
            var b = Map.GetBlockData(pos + Vector3i.Directions[i]);
            if (b.Id == 255 || !b.IsTransparent) continue;
            max = (byte)UnityEngine.Mathf.Max(max, b.SkyLight);
        }
        blockData.SkyLight = max;
        Map.SetBlockLite(blockData, pos);
    }

    /// <summary>
    /// The same rule as ComputePartialSkyLight, applied to block light.
    /// </summary>
    public static void ComputePartialBlockLight(Vector3i pos, BlockData blockData)
    {
        byte max = 0;
        for (var i = 0; i < Vector3i.Directions.Length - 1; i++)
        {
            var b = Map.GetBlockData(pos + Vector3i.Directions[i]);
            if (b.Id == 255 || !b.IsTransparent) continue;
            max = (byte)UnityEngine.Mathf.Max(max, b.BlockLight);
        }
        blockData.BlockLight = max;
        Map.SetBlockLite(blockData, pos);
    }

    /// <summary>
    /// Runs a separate RecomputeBlockLight from each neighbour. Each run resets the shared state
    /// and flags its own chunklets.
    /// </summary>
    public static void RecomputeNearestBlockLights(Vector3i pos)
    {
        for (var i = 0; i < Vector3i.Directions.Length; i++)
        {
            var curPos = pos + Vector3i.Directions[i];
            RecomputeBlockLight(curPos);
        }
    }

    /// <summary>
    /// Runs only once per chunk, guarded by LightCalculated. Every cell from each column's
    /// height-map value up to y 255 spreads level 14 into its neighbours, which lights overhangs
    /// and caves beside open sky.
    /// </summary>
    public static void ComputeLightForChunk(Vector2i pos, Chunklet.DirtyStatus? dirty)
    {
        var chunk = Map.GetChunkInstance(pos);
        if (chunk.LightCalculated) return;
        var chunkletsToDirty = dirty != null ? new HashSet<Vector3i>() : null;
        // Converts chunk coordinates to the world position of the chunk's first block. Chunk (2,
        // -1) covers x 32–47 and z -16 to -1.
        var x = pos.X * 16;
        var z = pos.Z * 16;
        for (var xx = 0; xx < 16; xx++)
        {
            for (var zz = 0; zz < 16; zz++)
                for (var yy = chunk.HeightMap[xx][zz]; yy < 256; yy++)
                    SmoothInternal(new Vector3i(x + xx, yy, z + zz), MAX_SMOOTH_LIGHT, chunkletsToDirty);
        }
        if (chunkletsToDirty != null)
        {
            if (dirty == Chunklet.DirtyStatus.LightDirty) foreach (var c in chunkletsToDirty)
            {
                var chle = Map.GetChunkletData(c);
                chle.SetLightDirty();
            }
            else foreach (var c in chunkletsToDirty)
            {
                var chle = Map.GetChunkletData(c);
                chle.SetDirty();
            }
        }
        // The flag is set only after the whole chunk is done.
        chunk.LightCalculated = true;
    }

    /// <summary>
    /// A cheaper pass guarded by RoughLightCalculated. It spreads level 14 only from the topmost
    /// sunlit cell of each column and marks no chunklets dirty.
    /// </summary>
    public static void ComputeRoughLightForChunk(Chunk chunk)
    {
        if (chunk.RoughLightCalculated) return;
        var x = chunk.Position.X * 16;
        var z = chunk.Position.Z * 16;
        for (var xx = 0; xx < 16; xx++)
            for (var zz = 0; zz < 16; zz++)
            {
                Smooth(x + xx, chunk.HeightMap[xx][zz], z + zz, MAX_SMOOTH_LIGHT, null);
            }
        chunk.RoughLightCalculated = true;
    }

    /// <summary>
    /// Sunlit blocks with a zero offset return full light without reading the block. Otherwise the
    /// result is max(0, skyLight + offset, blockLight), so sky 12, offset -5 and block 4 give 7.
    /// </summary>
    public static byte GetBlockLightLevel(Vector3i position)
    {
        byte light = MAX_LIGHT;
        if ((SunLightController.CurrentLightLevelOffset != 0) || !IsSunLight(position))
        {
            var b = Map.GetBlockData(position.x, position.y, position.z);
            light = (byte)UnityEngine.Mathf.Max(new[]
                                                    {
                                                        MIN_LIGHT,
                                                        b.SkyLight + SunLightController.CurrentLightLevelOffset,
                                                        b.BlockLight
                                                    });
        }
        return light;
    }

    /// <summary>
    /// Matches GetBlockLightLevel, except that opaque blocks return AlphaBlockLight_SolidCase
    /// instead of a light level.
    /// </summary>
    public static byte GetAlphaBlockLightLevel(Vector3i position)
    {
        byte light = MAX_LIGHT;
        if ((SunLightController.CurrentLightLevelOffset == 0) && IsSunLight(position))
            return light;

        var b = Map.GetBlockData(position.x, position.y, position.z);
        if(!b.IsTransparent) return AlphaBlockLight_SolidCase;
        light = (byte)UnityEngine.Mathf.Max(new[]
                                                {
                                                    MIN_LIGHT,
                                                    b.SkyLight + SunLightController.CurrentLightLevelOffset,
                                                    b.BlockLight
                                                });
        return light;
    }

    /// <summary>
    /// Builds a grey, fully opaque colour from the level's coefficient. The level must be 0–15 to
    /// index LightCoef.
    /// </summary>
    public static UnityEngine.Color LightLevelToColor(byte lightLevel)
    {
        float lightCoef = LightCoef[lightLevel];
        return new UnityEngine.Color(lightCoef, lightCoef, lightCoef, 1);
    }

    /// <summary>
    /// Clamps 15 + offset into the table's range, so offset -4 reads LightCoef[11] and any offset
    /// of -15 or lower reads LightCoef[0].
    /// </summary>
    public static  float GetLightIntensity(int lightLevelOffset)
    {
        return LightCoef[UnityEngine.Mathf.Clamp(15 + lightLevelOffset, 0, LightCoef.Length - 1)];
    }
}
