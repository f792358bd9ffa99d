/*
 * Named values of OptionsStorage.ChunkletLookRadius, which runs from 1 to MaxChunkRadius (6): the
 * number of chunks loaded on each side of the player's chunk. Closed is the smallest, 1, with a
 * 3 × 3 square of chunks in view; Wide is 3, with 7 × 7.
 */
public static class ChunkLoadingRadius
{
    public const int Closed = 1;
    public const int Normal = 2;
    public const int Wide = 3;
}
