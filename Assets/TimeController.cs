/*
 * Keeps the single game clock: Update turns frame time into ticks at 20 per second, firing at most
 * one tick per frame. Each tick raises Tick, then any custom subscribers whose period divides the
 * tick count, then RedStoneTick on even ticks. A 24000-tick day is split by the static queries
 * into day, evening, night and morning. Pausing stops tick counting and drops Unity's time scale
 * to a tiny value.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Tools;
using UnityEngine;

#pragma warning disable 67


public class TimeController : MonoBehaviour
{
	private const int DayStart = 0;
	private const int EveningStart = 12000;
	private const int NightStart = 13800;
	private const int MorningStart = 22200;

	public const int TickPerSecond = 20;
	public const int SecondsToTicksRatio = TickPerSecond;

	private float _currentTime;

	public bool Paused;
	public float ElapsedPartialTicks;
	
	private Dictionary<int, List<Action>> _tickCustomSubscribers;
	private List<int> _customTickKeys;

	public event Action Tick;
	public event Action RedStoneTick;

	public static TimeController Instance { get; private set; }

	private void Awake()
	{
		_customTickKeys = new List<int>();

		// A second instance throws, leaving the first in place.
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			throw new InvalidOperationException("Duplicate TimeController");
		}
		
		ResumeTime();
		Ticks = 0;
		_tickCustomSubscribers = new Dictionary<int, List<Action>>();
	}

	/// <summary>
	/// Awake resets Ticks to 0, so this must come after it to keep the given count.
	/// </summary>
	public void Init(long ticks)
	{
		Ticks = ticks;
	}

	private void OnDestroy()
	{
		ResumeTime();
		if (Instance == this)
			Instance = null;
	}

    private void Update()
    {
		AABB.AABBPool.CleanPool();
        if (Paused) return;

        _currentTime += Time.deltaTime;
        // Fraction of a tick covered by this frame, capped at 1: a 0.025-second frame gives 0.5.
        ElapsedPartialTicks = Time.deltaTime * TickPerSecond;
        if (ElapsedPartialTicks > 1)
        {
            ElapsedPartialTicks = 1;
        }

        // Only one tick per frame; the rest stays in _currentTime. A 0.12-second frame fires once
        // and carries 0.07 to the next frame.
        if (_currentTime >= 1f / TickPerSecond)
        {
            Ticks++;

            DoTick();
            DoTickCustom();

			if (Ticks % 2 == 0)
			{
				DoRedStoneTick();
			}

            _currentTime -= 1f / TickPerSecond;
        }
    }

    public long Ticks { get; private set; }

    public int DayTicks
    {
        // Position within the 24000-tick day: a total of 25000 ticks gives 1000.
        get { return (int)(Ticks % 24000); }
    }

    public TimeDate Now
    {
        get { return new TimeDate((uint)Ticks); }
    }

    private void DoTick()
    {
        if (Tick != null)
        {
            Tick();
        }
    }

	/// <summary>
	/// Groups actions by period: one with period 20 runs on every tick count divisible by 20, once
	/// a second. The key list is rebuilt so DoTickCustom walks a copy instead of the dictionary.
	/// </summary>
	public void SubscribeToTicksCustom(Action action, int period)
	{
		if (period <= 0)
		{
			throw new ArgumentException("Period argument should be greater than 0.");
		}

		if (!_tickCustomSubscribers.ContainsKey(period))
		{
			_tickCustomSubscribers[period] = new List<Action>();
		}
		
		_tickCustomSubscribers[period].Add(action);
		_customTickKeys = new List<int>(_tickCustomSubscribers.Keys);
	}

	/// <summary>
	/// Without a known period, including the default -1, the action is taken out of every period's
	/// list. Emptied periods stay as keys.
	/// </summary>
	public void UnsubscribeFromTicksCustom(Action action, int period = -1)
	{
		if (_tickCustomSubscribers.ContainsKey(period))
		{
			_tickCustomSubscribers[period].Remove(action);
		}
		else
		{
			foreach (var key in _tickCustomSubscribers.Keys)
			{
				if (_tickCustomSubscribers[key].Contains(action))
				{
					_tickCustomSubscribers[key].Remove(action);
				}
			}
		}
		_customTickKeys = new List<int>(_tickCustomSubscribers.Keys);
	}
	
	private void DoTickCustom()
	{
		if (_tickCustomSubscribers == null)
		{
			return;
		}

        for (int i = 0; i < _customTickKeys.Count; i++)
		{
			int key = _customTickKeys[i];
			if (Ticks % key == 0)
			{
				for (int j = 0; j < _tickCustomSubscribers[key].Count; j++)
				{
					_tickCustomSubscribers[key][j]();
				}
			}
		}
	}

	private void DoRedStoneTick()
	{
		if (RedStoneTick != null)
		{
			RedStoneTick();
		}
	}

    public static void PauseTime()
    {
        Time.timeScale = 0.0001f;
		if (Instance != null)
		{
			Instance.Paused = true;
		}
    }

    public static void ResumeTime()
    {
        Time.timeScale = 1;
		if (Instance != null)
		{
			Instance.Paused = false;
		}
    }

	public static bool IsSunRise()
	{
		return Instance.DayTicks >= MorningStart && Instance.DayTicks < 24000;
	}

	public static bool IsNight()
	{
		return Instance.DayTicks >= NightStart && Instance.DayTicks < MorningStart;
	}

	public static bool IsSunSet()
	{
		return Instance.DayTicks >= EveningStart && Instance.DayTicks < NightStart;
	}

	public static bool IsDay()
	{
		return Instance.DayTicks >= DayStart && Instance.DayTicks < EveningStart;
	}

	/// <summary>
	/// Inclusive at both ends, unlike the phase checks.
	/// </summary>
	public static bool CanSleep()
	{
		return Instance.DayTicks >= 12541 && Instance.DayTicks <= 23398;
	}
}
