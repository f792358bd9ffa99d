/*
 * Base behaviour for objects that move through the block map, driven by two loops: Unity's
 * per-frame callbacks and the Tick event of TimeController. On each tick, while Enabled,
 * OnEntityUpdate runs; physics code such as MoveEntity resolves Motion against colliding block
 * boxes, moves BoundingBox and writes the result into NextPosition. On each frame, UpdateInternal
 * eases Position toward NextPosition, and the Position setter moves the entity into whichever
 * chunk it now lies in. Update also copies position and model rotation into fields read through
 * IThreadSafeEntity. Enable, Disable and Dispose send their GameObject work to the main thread
 * through ThreadProcessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Tools;
using UnityEngine;

public abstract class Entity : MonoBehaviour, IEquatable<Entity>, IThreadSafeEntity
{
    #region old

    /// <summary>
    /// Shared by every entity; UpdateInternal does nothing while it is null.
    /// </summary>
    public static Map Map;
    /// <summary>
    /// Set by the first Dispose call so later calls return early.
    /// </summary>
    private bool _isDisposed;

    /// <summary>
    /// World-space box. MoveEntity offsets it, SetSize keeps its max edges at min plus size, and
    /// NextPosition is taken from its bottom centre.
    /// </summary>
    public AABB BoundingBox = AABB.NewBoundingBox(0, 0, 0, 0, 0, 0);
    /// <summary>
    /// Target written by MoveEntity; UpdateInternal moves Position toward it every frame.
    /// </summary>
    public Vector3 NextPosition = new Vector3();
    /// <summary>
    /// Velocity built up by AddVelocity, MoveFlying and PushOutOfBlocks; MoveEntity zeroes each
    /// axis that a collision shortened.
    /// </summary>
    public Vector3 Motion = new Vector3();
    /// <summary>
    /// Copy of Position taken at the start of every Update, so IThreadSafeEntity readers never
    /// touch Transform.
    /// </summary>
    protected Vector3 ThreadSafePosition;
    protected Quaternion ThreadSafeRotation;
    /// <summary>
    /// Half of Width, kept by SetSize; AwakeInternal uses it to centre the box on the position.
    /// </summary>
    protected float HalfWidth;
    #endregion

    protected Entity()
    {
    }

    public abstract string Id { get; }

    Vector3 IThreadSafeEntity.Position
    {
        get { return ThreadSafePosition; }
    }

    Quaternion IThreadSafeEntity.SafeRotation
    {
        get { return ThreadSafeRotation; }
    }

    #region old methods
    #region unity methods
    private void Awake()
    {
        AwakeInternal();
    }

    private void Start()
    {
        StartInternal();
    }

    /// <summary>
    /// Is called once per frame
    /// </summary>
    private void Update()
    {
        // Both copies are taken before UpdateInternal interpolates, so they hold the position from
        // before this frame's step.
        ThreadSafePosition = Position;
        ThreadSafeRotation = Model.transform.rotation;
        UpdateInternal();
    }

    private void LateUpdate()
    {
        LateUpdateInternal();
    }

    private void OnDestroy()
    {
        DestroyInternal();
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        // Blue cube marks the integer cell Position3i: one unit wide, two tall, centred at y +
        // 0.5.
        Gizmos.DrawWireCube(new Vector3(Position3i.x, (Position3i.y + 0.5f), Position3i.z), new Vector3(1f, 2, 1f));

        Gizmos.color = Color.black;
        // Black cube shows the collision box at its current centre with the entity's Width and
        // Height.
        Gizmos.DrawWireCube(BoundingBox.Center, new Vector3(Width, Height, Width));

    }

    protected virtual void LateUpdateInternal()
    {
    }

    /// <summary>
    /// Undoes the Tick subscription made in AwakeInternal; the null check covers a TimeController
    /// that is already gone.
    /// </summary>
    protected virtual void DestroyInternal()
    {
        if (TimeController.Instance != null)
        {
            TimeController.Instance.Tick -= OnTickUpdate;
        }
    }
    #endregion

    public virtual bool IsGrounded { get; private set; }
    public virtual bool IsSneaking { get; set; }
    public virtual bool IsGravity { get; set; }
    protected bool IsPushingOut { get; private set; }
    public bool IsInWater { get; set; }
    protected float FallDistance { get; set; }
    public virtual bool CanBePushed { get; set; }

    protected bool NoClip
    {
        get;
        set;
    }

    public virtual bool CanBeCollidedWith { get; set; }
    public float Width { get; protected set; }
    public float Height { get; protected set; }
    public float StepHeight { get; set; }
    public bool IsCollidedHorizontally { get; set; }
    public bool IsCollidedVertically { get; set; }

    public virtual bool CanBeSaved
    {
        get { return true; }
    }

    public virtual int SafeDistance
    {
        get { return 3; }
    }

    public virtual bool Enabled { get; set; }

    #region old methods
    /// <summary>
    /// Rewrites the box only when a dimension actually changes. The min corner stays fixed, so the
    /// box grows toward +x, +y and +z; for example, MinX 2 with width 0.6 gives MaxX 2.6 and
    /// HalfWidth 0.3.
    /// </summary>
    protected void SetSize(float width, float height)
    {
        if (!Mathf.Approximately(Width, width) || !Mathf.Approximately(Height, height))
        {
            Width = width;
            Height = height;
            BoundingBox.MaxX = BoundingBox.MinX + Width;
            BoundingBox.MaxZ = BoundingBox.MinZ + Width;
            BoundingBox.MaxY = BoundingBox.MinY + Height;
            HalfWidth = Width * 0.5f;
        }

    }

    private void OnTickUpdate()
    {
        // While disabled, all per-tick logic is skipped.
        if (!Enabled)
        {
            return;
        }
        OnEntityUpdate();
    }

    public virtual void OnEntityUpdate()
    {
        // The base tick work only refreshes IsInWater and FallDistance.
        HandleWaterMovement();
    }

    protected virtual void UpdateInternal()
    {
        if (Map == null)
        {
            return;
        }
        //interpolation!
        Position = Position + (NextPosition - Position) * TimeController.Instance.ElapsedPartialTicks;
        ProcessEntityLighting();

    }

    protected virtual void MapPositionChanged()
    {
    }

    protected virtual void ProcessEntityLighting()
    {
        // Lighting is sampled only on every fifth frame.
        if (Time.frameCount % 5 != 0)
        {
            return;
        }
        Vector3i position = Vector3i.Unity2MapPosition(Position);
        byte light = LightComputer.GetAlphaBlockLightLevel(position);
        // When the lookup returns 0xff, the model keeps its previous light.
        if (light != 0xff)
        {
            Model.SetLight(light);
        }
    }
    /// <summary>
    /// Clips the requested move against block boxes in Y, then X, then Z order, and may retry with
    /// a step-up. It then sets NextPosition, the collision flags, IsGrounded and fall distance,
    /// zeroes Motion on blocked axes and fires block collision callbacks.
    /// </summary>
    public virtual void MoveEntity(float x, float y, float z)
    {
        // With NoClip the box moves the full amount with no collision test.
        if (NoClip)
        {
            BoundingBox.Offset(x, y, z);
            NextPosition.Set((BoundingBox.MinX + BoundingBox.MaxX) * .5f, BoundingBox.MinY, (BoundingBox.MinZ + BoundingBox.MaxZ) * .5f);
            return;
        }
        // These hold the requested amounts, after any sneak trimming; comparing the final values
        // with them shows which axes were blocked.
        float blockX = x;
        float blockY = y;
        float blockZ = z;
        // Copy of the starting box, used by the step-up retry to start again from the origin.
        AABB boundingBox = BoundingBox.Copy();
        // A grounded, sneaking player is kept from walking off an edge.
        bool moveSneaking = IsGrounded && IsSneaking && this is PlayerEntity;
        if (moveSneaking)
        {
            // Shrinks x toward zero in steps of 0.05 while the box shifted by x and one unit down
            // touches nothing, meaning the move would leave no support. For example, x = 0.12
            // becomes 0.07, then 0.02, then 0.
            while (!Mathf.Approximately(x, .0f) && Map.GetCollidingBoundingBoxes(this, BoundingBox.GetOffsetBoundingBox(x, -1f, .0f)).Count == 0)
            {
                if (x < 0.05f && x >= -0.05f)
                {
                    x = 0.0f;
                }
                else if (x > 0.0f)
                {
                    x -= 0.05f;
                }
                else
                {
                    x += 0.05f;
                }
                blockX = x;
            }
            while (!Mathf.Approximately(z, .0f) && Map.GetCollidingBoundingBoxes(this, BoundingBox.GetOffsetBoundingBox(.0f, -1f, z)).Count == 0)
            {
                if (z < 0.05f && z >= -0.05f)
                {
                    z = 0.0f;
                }
                else if (z > 0.0f)
                {
                    z -= 0.05f;
                }
                else
                {
                    z += 0.05f;
                }
                blockZ = z;
            }

            // Diagonal case: both axes shrink together, and the loop stops as soon as either
            // reaches zero.
            while (!Mathf.Approximately(x, .0f) && !Mathf.Approximately(z, .0f) && Map.GetCollidingBoundingBoxes(this, BoundingBox.GetOffsetBoundingBox(x, -1f, z)).Count == 0)
            {
                if (x < 0.05f && x >= -0.05f)
                {
                    x = 0.0f;
                }
                else if (x > 0.0f)
                {
                    x -= 0.05f;
                }
                else
                {
                    x += 0.05f;
                }
                if (z < 0.05f && z >= -0.05f)
                {
                    z = 0.0f;
                }
                else if (z > 0.0f)
                {
                    z -= 0.05f;
                }
                else
                {
                    z += 0.05f;
                }
                blockX = x;
                blockZ = z;
            }
        }
        // A box expanded by the whole move gathers the candidate colliders once, and that same
        // list serves all three axes.
        List<AABB> list = Map.GetCollidingBoundingBoxes(this, BoundingBox.AddCoord(x, y, z));
        for (int l = 0; l < list.Count; l++)
        {
            // Y is resolved first so the horizontal tests use the box at its new height.
            y = list[l].CalculateYOffset(BoundingBox, y);
        }
        BoundingBox.Offset(.0f, y, .0f);
        for (int k = 0; k < list.Count; k++)
        {
            x = list[k].CalculateXOffset(BoundingBox, x);
        }
        BoundingBox.Offset(x, .0f, .0f);
        for (int j = 0; j < list.Count; j++)
        {
            z = list[j].CalculateZOffset(BoundingBox, z);
        }
        BoundingBox.Offset(.0f, .0f, z);
        // Stepping up is allowed when the entity was already grounded or this move was stopped
        // while going down.
        bool flag = IsGrounded || (!Mathf.Approximately(y, blockY) && blockY < 0.0f);

        if (StepHeight > .0f && flag)
        {
            // The retry happens only when horizontal travel was cut short.
            if (!Mathf.Approximately(x, blockX) || !Mathf.Approximately(z, blockZ))
            {
                float tempBlockX = x;
                float tempBlockY = y;
                float tempBlockZ = z;
                // Retry: restore the starting box and attempt the requested horizontal move raised
                // by up to StepHeight.
                x = blockX;
                y = StepHeight;
                z = blockZ;
                AABB tempBB = BoundingBox.Copy();
                BoundingBox.SetBounds(boundingBox);

                list = Map.GetCollidingBoundingBoxes(this, BoundingBox.AddCoord(blockX, y, blockZ));
                for (int i = 0; i < list.Count; i++)
                {
                    y = list[i].CalculateYOffset(BoundingBox, y);
                }
                BoundingBox.Offset(.0f, y, .0f);
                for (int h = 0; h < list.Count; h++)
                {
                    x = list[h].CalculateXOffset(BoundingBox, x);
                }
                BoundingBox.Offset(x, .0f, .0f);
                for (int n = 0; n < list.Count; n++)
                {
                    z = list[n].CalculateZOffset(BoundingBox, z);
                }
                BoundingBox.Offset(.0f, .0f, z);

                // Keeps the stepped result only if it travels strictly farther horizontally;
                // otherwise the first attempt is restored. For example, a first attempt of 0
                // against a stepped x of 0.2 gives 0 >= 0.04, which is false, so the step is kept.
                if (tempBlockX * tempBlockX + tempBlockZ * tempBlockZ >= x * x + z * z)
                {
                    x = tempBlockX;
                    y = tempBlockY;
                    z = tempBlockZ;
                    BoundingBox.SetBounds(tempBB);
                }
            }
        }

        // NextPosition is the bottom centre of the box, so Position marks the feet.
        NextPosition.Set((BoundingBox.MinX + BoundingBox.MaxX) * .5f, BoundingBox.MinY, (BoundingBox.MinZ + BoundingBox.MaxZ) * .5f);
        IsCollidedHorizontally = !Mathf.Approximately(blockX, x) || !Mathf.Approximately(blockZ, z);
        IsCollidedVertically = !Mathf.Approximately(blockY, y);
        // Grounded only when downward travel was clipped; a hit while moving up sets
        // IsCollidedVertically but not IsGrounded.
        IsGrounded = !Mathf.Approximately(blockY, y) && blockY < 0.0f;

        CalculateFallDistance(y, IsGrounded);

        if (!Mathf.Approximately(x, blockX))
        {
            Motion.x = 0.0f;
        }
        if (!Mathf.Approximately(y, blockY))
        {
            Motion.y = 0.0f;
        }
        if (!Mathf.Approximately(z, blockZ))
        {
            Motion.z = 0.0f;
        }
        // After the move, blocks overlapping the new box are notified.
        DoBlockCollisions();
    }

    /// <summary>
    /// Adds input-driven acceleration to Motion. The input vector is normalised only when its
    /// length exceeds 1, then scaled by coof: strafe 3 and forward 4 have length 5, so each is
    /// multiplied by coof / 5. Inputs with squared length below 1e-4 are ignored.
    /// </summary>
    public virtual void MoveFlying(float strafe, float forward, float coof)
    {
        float f = strafe * strafe + forward * forward;

        if (f >= 1.0E-4F)
        {
            f = Mathf.Sqrt(f);

            if (f < 1.0F)
            {
                f = 1.0F;
            }

            f = coof / f;
            strafe *= f;
            forward *= f;
            // With gravity only the yaw is used, so the push stays horizontal; otherwise the full
            // rotation turns the vector, and pitch can add vertical motion.
            if (IsGravity)
            {
                float f1 = Mathf.Sin(Mathf.Deg2Rad * ThreadSafeRotation.eulerAngles.y);
                float f2 = Mathf.Cos(Mathf.Deg2Rad * ThreadSafeRotation.eulerAngles.y);
                Motion.x += strafe * f1 - forward * f2;
                Motion.z += forward * f1 + strafe * f2;
            }
            else
            {
                var direction = new Vector3(-forward, 0.0f, strafe);
                Motion += ThreadSafeRotation * direction;
            }
        }
    }

    public void AddVelocity(float x, float y, float z)
    {
        Motion.x += x;
        Motion.y += y;
        Motion.z += z;
    }

    public void AddVelocity(Vector3 velocity)
    {
        Motion.x += velocity.x;
        Motion.y += velocity.y;
        Motion.z += velocity.z;
    }

    public virtual void ApplyEntityCollision(Entity entity)
    {
    }

    /// <summary>
    /// Returns false, changing nothing, when no box overlaps BoundingBox and CheckAverageLength is
    /// false for the rounded cell. Otherwise it picks the side with the smallest distance from the
    /// point among neighbours failing CheckAverageLength, defaulting to up, and sets Motion on that
    /// axis. For example, f = 0.2 with both x sides open chooses -x (0.2 &lt; 0.8).
    /// </summary>
    protected bool PushOutOfBlocks(float x, float y, float z)
    {
        int i = Vector3i.RoundToInt(x);
        int j = Vector3i.RoundToInt(y);
        int k = Vector3i.RoundToInt(z);
        float f = x - i;
        float f1 = y - j;
        float f2 = z - k;

        List<AABB> list = Map.GetAllCollidingBoundingBoxes(BoundingBox);

        if (list.Count == 0 && !Map.CheckAverageLength(i, j, k))
        {
            return false;
        }
        else
        {
            byte direction = 3;
            float f3 = 9999.0F;

            if (!Map.CheckAverageLength(i - 1, j, k) && f < f3)
            {
                f3 = f;
                direction = 0;
            }

            if (!Map.CheckAverageLength(i + 1, j, k) && 1.0F - f < f3)
            {
                f3 = 1.0F - f;
                direction = 1;
            }

            if (!Map.CheckAverageLength(i, j + 1, k) && 1.0F - f1 < f3)
            {
                f3 = 1.0F - f1;
                direction = 3;
            }

            if (!Map.CheckAverageLength(i, j, k - 1) && f2 < f3)
            {
                f3 = f2;
                direction = 4;
            }

            if (!Map.CheckAverageLength(i, j, k + 1) && 1.0F - f2 < f3)
            {
                f3 = 1.0F - f2;
                direction = 5;
            }

            // Push strength is random in the range 0.1 to 0.3.
            float f4 = UnityEngine.Random.Range(.0f, 1f) * .2F + .1F;
            if (direction == 0)
            {
                Motion.x = -f4;
            }

            if (direction == 1)
            {
                Motion.x = f4;
            }

            if (direction == 2)
            {
                Motion.y = -f4;
            }

            if (direction == 3)
            {
                Motion.y = f4;
            }

            if (direction == 4)
            {
                Motion.z = -f4;
            }

            if (direction == 5)
            {
                Motion.z = f4;
            }
            return true;
        }
    }

    /// <summary>
    /// Sets defaults, then places BoundingBox around the current transform using HalfWidth and
    /// Height as they stand at this point. TimeController.Instance must already exist, because the
    /// Tick subscription dereferences it.
    /// </summary>
    protected virtual void AwakeInternal()
    {
        IsGravity = true;
        Transform = transform;
        CanBePushed = false;
        // A child ModelBase is required: Update, Rotation, lighting and DestroyMaterial all read
        // Model.
        Model = GetComponentInChildren<ModelBase>();
        if (Model == null)
        {
            throw new InvalidOperationException("Entity must contains a model");
        }
        StepHeight = 0.0f;
        IsSneaking = false;
        BoundingBox.SetBounds(Position.x - HalfWidth, Position.y, Position.z - HalfWidth, Position.x + HalfWidth, Position.y + Height, Position.z + HalfWidth);


        TimeController.Instance.Tick += OnTickUpdate;
    }

    protected virtual void StartInternal()
    {
    }
    #endregion
    #region properties
    protected Transform Transform { get; set; }
    public ModelBase Model { get; private set; }
    /// <summary>
    /// Registers with the given chunk first. The Position setter then moves the entity to the chunk
    /// holding worldPos if that differs or if the given chunk is a StubChunk. Setting NextPosition
    /// as well makes interpolation start at rest.
    /// </summary>
    public virtual void SetPosition(Chunk chunk, Vector3 worldPos)
    {
        if (chunk == null)
        {
            throw new ArgumentNullException("chunk");
        }
        Chunk = chunk;
        chunk.AddEntity(this);
        Position = worldPos;
        NextPosition = worldPos;
    }
    public virtual Vector3i Position3i { get; set; }
    public virtual Vector3 Position
    {
        get { return Transform.position; }
        set
        {
            // Compares the chunk coordinates of the old and new transform positions; the entity is
            // re-registered when it crosses a chunk border, has no chunk, or sits in a StubChunk.
            Vector2i oldPos = Chunk.ToChunkPosition(Vector3i.Unity2MapPosition(Transform.position));
            Transform.position = value;
            Vector2i newPos = Chunk.ToChunkPosition(Vector3i.Unity2MapPosition(Transform.position));
            if (oldPos != newPos
                || Chunk == null
                || Chunk is StubChunk)
            {

                if (Chunk != null)
                {
                    Chunk.RemoveEntity(this);
                }
                Chunk chunk = Map.GetChunk(newPos);
                chunk.AddEntity(this);
                Chunk = chunk;
            }

            // Position3i is recomputed on every assignment.
            Position3i = Vector3i.Unity2MapPosition(value);
        }
    }
    /// <summary>
    /// Reads and writes the model's transform, not the entity's, as Euler angles in degrees.
    /// </summary>
    public Vector3 Rotation
    {
        get { return Model.transform.rotation.eulerAngles; }
        set { Model.transform.rotation = Quaternion.Euler(value); }
    }
    public Chunk Chunk { get; protected set; }

    #endregion

    /// <summary>
    /// The flag changes at once on the calling thread so ticks resume immediately. SetActive is
    /// queued to the main thread when called from elsewhere, and the (bool)this test skips a
    /// component Unity has already destroyed.
    /// </summary>
    public void Enable()
    {
        Enabled = true;
        Action task = () => { if ((bool)this && gameObject!=null) gameObject.SetActive(true); };
        if (!ThreadProcessor.IsMainThread)
        {
            ThreadProcessor.AddTask(task, ThreadProcessor.Priority.MainThread);
        }
        else
        {
            task();
        }
    }

    public void Disable()
    {
        Enabled = false;
        Action task = () => { if ((bool)this && gameObject != null) gameObject.SetActive(false); };
        if (!ThreadProcessor.IsMainThread)
        {
            ThreadProcessor.AddTask(task, ThreadProcessor.Priority.MainThread);
        }
        else
        {
            task();
        }
    }
    /// <summary>
    /// Remove entity from the scene and destroy it
    /// </summary>
    public virtual void Dispose()
    {
        //check for duplicate
        if (!_isDisposed)
        {
            _isDisposed = true;
        }
        else
        {
            return;
        }

        // The entity leaves its chunk on the calling thread; the destroy step waits for the main
        // thread and is skipped if the object is already gone.
        Chunk.RemoveEntity(this);
        Action task = () =>
        {
            if ((bool)this && gameObject != null)
            {
                // The skin material is destroyed before the GameObject.
                DestroyMaterial();
                Destroy(gameObject);
                Destroy(this);
            }
        };
        if (!ThreadProcessor.IsMainThread)
        {
            ThreadProcessor.AddTask(task, ThreadProcessor.Priority.MainThread);
        }
        else
        {
            task();
        }
    }

    protected virtual void DestroyMaterial()
    {
        Destroy(Model.Skin);
    }

    /// <summary>
    /// Damage the Mob with amount of damage points.
    /// </summary>
    public virtual void DamageEntity(int damage, Entity source = null)
    {
    }
    /// <summary>
    /// Identity equality: only two references to the same component are equal.
    /// </summary>
    public bool Equals(Entity other)
    {
        return object.ReferenceEquals(this, other);
    }

    #region not sorted methods
    #region Translated(ported) methods from MCP

    /// <summary>
    /// Handles collision when you are inside a block.
    /// </summary>
    protected void DoBlockCollisions()
    {
        // Range of cells the box covers, each face pulled in by 0.001 so a touching boundary does
        // not count; MinX 2.0 gives 2 and MaxX 3.0 also gives 2.
        int i = MathUtils.FastFloor(BoundingBox.MinX + 0.001f);
        int j = MathUtils.FastFloor(BoundingBox.MinY + 0.001f);
        int k = MathUtils.FastFloor(BoundingBox.MinZ + 0.001f);
        int l = MathUtils.FastFloor(BoundingBox.MaxX - 0.001f);
        int i1 = MathUtils.FastFloor(BoundingBox.MaxY - 0.001f);
        int j1 = MathUtils.FastFloor(BoundingBox.MaxZ - 0.001f);

        for (int k1 = i; k1 <= l; ++k1)
        {
            for (int l1 = j; l1 <= i1; ++l1)
            {
                for (int i2 = k; i2 <= j1; ++i2)
                {
                    // The scan stops at the first cell whose chunk is not present; cells visited
                    // earlier have already had their callbacks.
                    if (!Map.IsChunkPresent(Chunk.ToChunkPosition(k1, i2)))
                    {
                        return;
                    }
                    Block block1 = Map.GetBlock(k1, l1, i2);

                    if (block1 != null)
                    {
                        block1.OnEntityCollidedWithBlock(Map, k1, l1, i2, this);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called when a player collides with a entity
    /// </summary>
    public virtual void OnCollideWithPlayer(PlayerEntity playerEntity)
    {
    }

    /// <summary>
    /// True when the box offset by (x, y, z) overlaps no block box and contains no liquid.
    /// </summary>
    public bool IsOffsetPositionInLiquid(float x, float y, float z)
    {
        AABB axisalignedbb = BoundingBox.GetOffsetBoundingBox(x, y, z);
        List<AABB> list = Map.GetCollidingBoundingBoxes(this, axisalignedbb);
        return list.Count == 0 && !Map.IsAnyLiquid(axisalignedbb);
    }

    /// <summary>
    /// returns true if this entity is in the lava
    /// </summary>
    public bool HandleLavaMovement
    {
        // Tests a box made by Expand(-0.1, -0.4, -0.1) for lava material.
        get { return Map.IsMaterialInAABB(BoundingBox.Expand(-0.1f, -0.4f, -0.1f), BlockMaterial.Lava); }
    }
    /// <summary>
    /// Checks if the entity's current position is in water.
    /// </summary>
    public bool HandleWaterMovement()
    {
        // The box passed to HandleMaterialAcceleration also receives the entity. Clearing
        // FallDistance while in water means a later landing reports no fall from before.
        if (Map.HandleMaterialAcceleration(BoundingBox.Expand(.0f, -.4f, .0f).Contract(0.001f, .001f, 0.001f), BlockMaterial.Water, this))
        {
            FallDistance = .0f;
            IsInWater = true;
        }
        else
        {
            IsInWater = false;
        }
        return IsInWater;
    }

    /// <summary>
    /// Adds up downward travel while airborne, then on landing passes the total to Fall and resets
    /// it. For example, three ticks at y = -0.5 followed by landing give Fall(1.5); upward moves
    /// never reduce the total.
    /// </summary>
    protected virtual void CalculateFallDistance(float y, bool onGround)
    {
        if (onGround)
        {
            if (FallDistance > 0.0F)
            {
                Fall(FallDistance);
                FallDistance = 0.0F;
            }
        }
        else if (y < 0.0D)
        {
            FallDistance = (FallDistance - y);
        }
    }

    protected virtual void Fall(float fallDistance)
    {
    }
    #endregion

    #region Helper methods
    public float CollisionBorderSize
    {
        get { return 0.1f; }
    }

    /// <summary>
    /// calculate the distance between two entities
    /// </summary>
    /// <param name="entity">The entity.</param>
    public float GetDistanceSqrToEntity(Entity entity)
    {
        float diffX = Position.x - entity.Position.x;
        float diffY = Position.y - entity.Position.y;
        float diffZ = Position.z - entity.Position.z;
        return diffX * diffX + diffY * diffY + diffZ * diffZ;
    }

    public float GetDistanceSqr(float x, float y, float z)
    {
        float diffX = Position.x - x;
        float diffY = Position.y - y;
        float diffZ = Position.z - z;
        return diffX * diffX + diffY * diffY + diffZ * diffZ;
    }

    public virtual float EyeHeight
    {
        get
        {
            return .0f;
        }
    }

    #endregion
    #endregion
    #endregion
}
