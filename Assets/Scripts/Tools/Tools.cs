/*
 * Small helpers shared by the UI and the game: the margins the windows are laid out with, the
 * screen's size in NGUI units (the UI root scales the interface to a fixed height, so one screen
 * pixel is NGUIScreenRatio units), chance and random picks, angle clamping, the loading screen's
 * tips (shown in turn, the last one shown kept in OptionsStorage) and a check for plain ASCII
 * names. Timer measures the average length of a repeated piece of work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Assets.Scripts.Enums;
using Assets.Scripts.Localizations;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Tools
{
    public static class Tools
    {
        public const int SmallMargin = 5;
        public const int BigMargin = 10;

        /// <summary>
        /// The height of the screen in NGUI units, whatever the screen's pixel height.
        /// </summary>
        private const float NGUIScreenHeight = 720f;

        private static readonly int TipsCount = Enum.GetValues(typeof(Tips)).Length;

        /// <summary>
        /// NGUI units per screen pixel: 720 units on a 1440-pixel-high screen give 0.5.
        /// </summary>
        public static float NGUIScreenRatio
        {
            get { return NGUIScreenHeight / Screen.height; }
        }

        public static Vector2 NGUIScreenResolution
        {
            get { return new Vector2(Screen.width * NGUIScreenRatio, NGUIScreenHeight); }
        }

        /// <summary>
        /// True with the given chance: 0.05f is true about once in twenty calls.
        /// </summary>
        public static bool GetBoolWithProbability(float probability)
        {
            return Random.value < probability;
        }

        public static T GetRandomItem<T>(this IEnumerable<T> items)
        {
            return items.ElementAt(Random.Range(0, items.Count()));
        }

        /// <summary>
        /// Brings an angle in degrees (an Euler angle of 0 to 360) into -limit .. limit: 350 with a
        /// limit of 70 is -10, 120 is 70 and 250 is -70.
        /// </summary>
        public static float ClampAngle(float angle, float limit)
        {
            angle %= 360f;
            if (angle > 180f)
                angle -= 360f;
            else if (angle < -180f)
                angle += 360f;
            return Mathf.Clamp(angle, -limit, limit);
        }

        /// <summary>
        /// The text of the tip after the one shown last, starting again after the last tip.
        /// </summary>
        public static string GetNextTip()
        {
            var tip = (OptionsStorage.LastShownTip + 1) % TipsCount;
            OptionsStorage.LastShownTip = tip;
            return Language.Get("Tips." + (Tips)tip);
        }

        public static bool IsASCIIString(string text)
        {
            return text.All(c => c < 128);
        }

        /// <summary>
        /// Each StartAverageTimer .. StopAverageTimer pair is one measurement; StopAverageTimer
        /// returns the average of all of them in milliseconds.
        /// </summary>
        public class Timer
        {
            private readonly Stopwatch _stopwatch = new Stopwatch();
            private long _totalTicks;
            private int _count;

            public void StartAverageTimer()
            {
                _stopwatch.Reset();
                _stopwatch.Start();
            }

            public double StopAverageTimer()
            {
                _stopwatch.Stop();
                _totalTicks += _stopwatch.ElapsedTicks;
                _count++;
                return _totalTicks * 1000.0 / Stopwatch.Frequency / _count;
            }
        }
    }
}
