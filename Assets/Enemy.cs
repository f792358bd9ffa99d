/*
 * Shows one remote player: a pooled, animated body with a name label and chat cloud, moved and
 * animated from network updates. Setting Info runs Init, which applies the skin, places the body
 * and its bounding box at the reported position and shows the name. MoveTo sets only the target
 * NextPosition; each frame UpdateInternal moves the transform toward it and returns to Idle on
 * arrival. OnEntityUpdate runs on every TimeController tick and clears the chat text once
 * ShowMessagePeriod ticks have passed since _lastMessageTime.
 */
using System;
using Assets.Scripts.Tools;
using UnityEngine;

public class Enemy : Entity, IPoolable
{
    private const string Dig = "Dig";
    private const string Idle = "Idle";
    private const string Walk = "Walk";
    private const long ShowMessagePeriod = 200;

    public UILabel NickName;
    public UILabel ChatCloud;

    private Animation _anim;
    private PlayerInfo _info;
    private long _lastMessageTime;

    public PlayerInfo Info
    {
        get { return _info; }
        set
        {
            _info = value;
            Init();
        }
    }

    /// <summary>
    /// The setter keeps Position3i, the map-grid position, in step with the Unity position.
    /// </summary>
    public override Vector3 Position
    {
        get { return Transform.position; }
        set
        {
            Transform.position = value;
            Position3i = Vector3i.Unity2MapPosition(value);
        }
    }

    /// <summary>
    /// Needs Info to be set, and Awake to have run so that Transform is cached.
    /// </summary>
    private void Init()
    {
        Renderer[] renderers = Transform.GetComponentsInChildren<Renderer>();
        for (int i = 0, length = renderers.Length; i < length; ++i)
        {
            // Reading Renderer.material gives each renderer its own material instance;
            // DestroyMaterials destroys those instances.
            renderers[i].material.mainTextureOffset = SkinHelper.GetSkin(Info.Skin);
        }

        Position = Info.MpPosition.Position;
        NextPosition = Position;
        // The box is centred on x and z with half-width HalfWidth and reaches from the feet at y
        // up to y + Height.
        BoundingBox.SetBounds(
            Position.x - HalfWidth,
            Position.y,
            Position.z - HalfWidth,
            Position.x + HalfWidth,
            Position.y + Height,
            Position.z + HalfWidth);

        NickName.text = Info.Name;
        name = "Enemy " + Info.Name;
        Enabled = true;
    }

    protected override void AwakeInternal()
    {
        IsGravity = true;
        Transform = transform;
        CanBePushed = false;
        StepHeight = 0;
        IsSneaking = false;
        SetSize(0.6f, 1.8f);
        _anim = Transform.GetComponentInChildren<Animation>();
        EnemyVisibilityChecker visibilityChecker = GetComponentInChildren<EnemyVisibilityChecker>();
        if (visibilityChecker != null)
        {
            visibilityChecker.Visible += OnVisibilityCheckerOnVisible;
            visibilityChecker.Invisible += OnVisibilityCheckerOnInvisible;
        }
        // Paired with the removal in DestroyInternal, which first checks that TimeController still
        // exists.
        TimeController.Instance.Tick += OnEntityUpdate;
    }

    private void OnVisibilityCheckerOnInvisible()
    {
        NickName.gameObject.SetActive(false);
        ChatCloud.gameObject.SetActive(false);
    }

    private void OnVisibilityCheckerOnVisible()
    {
        ChatCloud.gameObject.SetActive(true);
        NickName.gameObject.SetActive(true);
    }

    protected override void DestroyInternal()
    {
        if (TimeController.Instance != null)
        {
            TimeController.Instance.Tick -= OnEntityUpdate;
        }
    }

    private void Update()
    {
        UpdateInternal();
    }

    public override void OnEntityUpdate()
    {
        if (_lastMessageTime + ShowMessagePeriod < TimeController.Instance.Ticks)
        {
            HideMessage();
        }
    }

    protected override void UpdateInternal()
    {
        if (Map == null)
        {
            return;
        }

        // Moves the ElapsedPartialTicks fraction of the remaining distance each frame; with 0.25
        // and 2 units left the body moves 0.5.
        Position = Position + (NextPosition - Position) * TimeController.Instance.ElapsedPartialTicks;
        // Once within 0.001 of the target, Walk stops and Idle starts again; this repeats on every
        // frame spent at rest.
        if (Position.EqualToWithPrecision(NextPosition, 0.001f))
        {
            StopAnimation(Walk);
        }
    }

    public override string Id
    {
        get { return Info.Name; }
    }

    public void ShowMessage(string message)
    {
    }

    private void HideMessage()
    {
        ChatCloud.text = " ";
    }

    /// <summary>
    /// Click digs once; HoldStart loops the dig until HoldFinish stops it and returns to Idle.
    /// </summary>
    public void Action(ActionType action)
    {
        switch (action)
        {
            case ActionType.Click:
                DigAnimation(true);
                break;
            case ActionType.HoldStart:
                DigAnimation(false);
                break;
            case ActionType.HoldFinish:
                StopAnimation(Dig);
                break;
        }
    }

    public void DigAnimation(bool once)
    {
        // The wrap mode changes even while Dig is already playing; Play is skipped in that case,
        // so a running loop is not restarted.
        _anim[Dig].wrapMode = once ? WrapMode.Once : WrapMode.Loop;
        if (!_anim.IsPlaying(Dig))
        {
            _anim.Play(Dig);
        }
    }

    public void MoveTo(Vector3 mpPosition, Vector3 mpRotation)
    {
        NextPosition = mpPosition;
        // The bounding box jumps to the target at once, while the visible transform catches up in
        // UpdateInternal.
        BoundingBox.SetBounds(NextPosition.x - HalfWidth, NextPosition.y, NextPosition.z - HalfWidth,
                              NextPosition.x + HalfWidth, NextPosition.y + Height, NextPosition.z + HalfWidth);
        Transform.rotation = Quaternion.Euler(mpRotation);
        WalkAnimation();
    }

    /// <summary>
    /// Empty or null stops every animation; either way Idle is played afterwards.
    /// </summary>
    public void StopAnimation(string animName = "")
    {
        if (string.IsNullOrEmpty(animName))
        {
            _anim.Stop();
        }
        else
        {
            _anim.Stop(animName);
        }
        _anim.Play(Idle);
    }

    public void WalkAnimation()
    {
        if (!_anim.IsPlaying(Walk))
        {
            _anim.Play(Walk);
        }
    }

    public void DestroyMaterials()
    {
        Renderer[] renderers = transform.GetComponentsInChildren<Renderer>();
        for (int i = 0, length = renderers.Length; i < length; ++i)
        {
            Destroy(renderers[i].material);
        }
    }

    /// <summary>
    /// Resets the local transform, since a pooled object may have been moved before it was
    /// returned.
    /// </summary>
    public void OnGetFromPool()
    {
        Transform.localPosition = Vector3.zero;
        Transform.localScale = Vector3.one;
        gameObject.SetActive(true);
    }

    public void OnPutToPool()
    {
        name = "Enemy";
        StopAnimation(string.Empty);
        gameObject.SetActive(false);
    }
}
