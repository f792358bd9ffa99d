/*
 * Pooled storage for one region: a 65536-entry block array plus 16x16 height and biome grids.
 * Callers take instances through Create and hand them back through Dispose, and both lock the
 * shared pool so different threads can use it. Each time an instance leaves the pool its block
 * array is overwritten from a never-written array and its height grid is cleared, while the biome
 * grid keeps whatever the previous user left in it.
 */
using System;
using Assets.Scripts.Tools;


namespace Assets.Scripts.Map.Map
{
    public class ChunkContent : IPoolable
    {
        public readonly BlockData[] Blocks;
        public readonly short[][] HeightMap;
        public readonly byte[][] Biomes;

        #region Pool

        private static readonly BlockData[] EmptyBlocks = new BlockData[65536];

        /// <summary>
        /// With a look radius of 4 this is 4*2+3 = 11 regions per side, so both pool arguments
        /// become 121.
        /// </summary>
        private static readonly uint ChunkLineLength =
            (uint) (OptionsStorage.ChunkletLookRadius*2 + 3); // 1 - для обзора, 1 - на центр, 1 - для кеш

        public static readonly ObjectPool<ChunkContent> Cache =
            new ObjectPool<ChunkContent>(ChunkLineLength*ChunkLineLength, ChunkLineLength*ChunkLineLength);

        public long TTL { get; set; }

        public ChunkContent()
        {
            Blocks = new BlockData[65536];
            HeightMap = new short[16][];
            Biomes = new byte[16][];
            // Biomes.Length is 16, so this one loop fills the rows of both jagged grids.
            for (int i = 0; i < Biomes.Length; i++)
            {
                HeightMap[i] = new short[16];
                Biomes[i] = new byte[16];
            }
        }

        void IPoolable.OnGetFromPool()
        {
            // Without this copy, a recycled instance would still carry the blocks of the region it
            // held before.
            Array.Copy(EmptyBlocks, Blocks, 65536); //да, так получается считается быстрее чем через System.Buffer.BlockCopy :)))))
            foreach (var column in HeightMap) Array.Clear(column, 0, column.Length);
        }

        void IPoolable.OnPutToPool()
        {
        }

        #endregion

        public static ChunkContent Create()
        {
            lock (Cache)
            {
                return Cache.Get();
            }
        }

        public static void Dispose(ChunkContent me)
        {
            lock (Cache)
            {
                Cache.Put(me);
            }
        }
    }
}
