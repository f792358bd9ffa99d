/*
 * The calls a game client provides to set up a player and report map limits, seed, start tick,
 * chunk provider and an optional player position.
 */
using UnityEngine;

interface GameClient
{
    void InitGameParams(Player player);

    Bounds2i GetMapLimits();

    int GetSeed();

    long GetStartTick();

    MultiplayerChunkProvider GetChunkProvider();

    Vector3? GetPlayerPos();
}
