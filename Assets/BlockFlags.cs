/*
 * Bits kept in BlockData.FacesMask. Bit 6 marks a block whose mesh may have faces; ChunkletBuilder
 * clears it when a build emits none, and the block is skipped from then on. ChangedMask (bit 7) is
 * OR'ed in when a neighbour changes, so the block is built again even with bit 6 cleared.
 */
public static class BlockFlags
{
    public const byte ChangedMask = 1 << 7;
}
