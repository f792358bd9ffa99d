/*
 * Walks the nine chunks centred on the player's chunk and reads the active mobs in each. It does
 * this once every five time ticks, and once more when the player dies. The Map given at
 * construction supplies the chunks. SubscribeEvent hooks UpdateTick to the TimeController and adds
 * OnPlayerDie to the player's DieAction, and UnSubscribeEvent removes both.
 */
using UnityEngine;

public class MobSightController
{
    /// <summary>
    /// The same period is passed to subscribe and unsubscribe, so the removal matches the
    /// registration made earlier.
    /// </summary>
    private const int checkSightPeriodTick = 5;

    private Map _map;
    /// <summary>
    /// Scratch chunk coordinate shared by both scans and overwritten through Set for each
    /// neighbouring chunk.
    /// </summary>
    private Vector2i _newChunkPos;


    public MobSightController(Map map)
    {
        _map = map;
    }

    public void SubscribeEvent()
    {
        TimeController.Instance.SubscribeToTicksCustom(UpdateTick, checkSightPeriodTick);
        // Player.Instance must already exist when this runs; unsubscribing below tolerates its
        // absence.
        Player.Instance.DieAction += OnPlayerDie;
    }

    public void UnSubscribeEvent()
    {
        TimeController.Instance.UnsubscribeFromTicksCustom(UpdateTick, checkSightPeriodTick);
        // The player may already be gone at teardown, so the death handler is removed only while
        // an instance remains.
        if (Player.Instance != null)
        {
            Player.Instance.DieAction -= OnPlayerDie;
        }
    }

    public void UpdateTick()
    {
        Vector3i playerPos = Player.Instance.Position3i;

        Vector2i playerChunkPos = Player.Instance.Chunk.Position;

        // dx and dz each take -1, 0 and 1, giving a 3x3 block; a player in chunk (4, 7) scans X
        // 3..5 and Z 6..8.
        for (int dx = -1; dx < 1 + 1; dx++)
        {
            for (int dz = -1; dz < 1 + 1; dz++)
            {
                //find the current evaluated chunk pos
                _newChunkPos.Set(playerChunkPos.X + dx, playerChunkPos.Z + dz);

                //get the current evaluated chunk
                Chunk evalchunk = _map.GetChunk(_newChunkPos);

                // go through all the saved entity
                for (int i = 0; i < evalchunk.Entities.Count; i++)
                {
                    Mob mob = evalchunk.Entities[i] as Mob;
                    // Skips entities that are not Mobs, because the as cast gives null, and mobs
                    // whose GameObject is inactive.
                    if (!mob || !mob.gameObject.activeSelf)
                        continue;
                    var mobPos = (Vector3i) mob.Position;
                }
            }
        }
    }

    /// <summary>
    /// Runs on the player's death and scans the same 3x3 block around the chunk the player died in.
    /// </summary>
    private void OnPlayerDie()
    {
        //find the current position
        Vector2i currentChunckPos = Player.Instance.Chunk.Position;

        //check the chunks around the player
        for (int dx = -1; dx < 1 + 1; dx++)
        {
            for (int dz = -1; dz < 1 + 1; dz++)
            {
                //find the current evaluated chunk pos
                _newChunkPos.Set(currentChunckPos.X + dx, currentChunckPos.Z + dz);

                //get the current evaluated chunk
                Chunk evalchunk = _map.GetChunk(_newChunkPos);

                // go through all the saved entity
                for (int i = 0; i < evalchunk.Entities.Count; i++)
                {
                    Mob mob = evalchunk.Entities[i] as Mob;
                    if (!mob || !mob.gameObject.activeSelf)
                        continue;
                }
            }
        }
    }
}
