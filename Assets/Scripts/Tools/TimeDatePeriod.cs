/*
 * A span of the game day from one clock time up to, not including, another. The span may pass
 * the start of the tick day at 06:00 (tick 0), as 04:30 to 06:00 does: it then holds the times
 * from its start to the end of the tick day and those from tick 0 to its end. Periods that meet
 * end to start can be joined with +.
 */
namespace Assets.Scripts.Tools
{
    public struct TimeDatePeriod
    {
        private readonly TimeDate _from;
        private readonly TimeDate _to;

        public TimeDatePeriod(TimeDate from, TimeDate to)
        {
            _from = from;
            _to = to;
        }

        /// <summary>
        /// Ticks from the start to the end, going forward through the day: 19:30 to 04:30 is 9000.
        /// </summary>
        private uint Length
        {
            get { return (_to.DayTicks + TimeDate.TicksPerDay - _from.DayTicks) % TimeDate.TicksPerDay; }
        }

        /// <summary>
        /// The start is inside and the end is not, so periods that meet end to start share no time.
        /// </summary>
        public bool IsContains(TimeDate time)
        {
            var from = _from.DayTicks;
            var to = _to.DayTicks;
            var t = time.DayTicks;
            if (from <= to)
                return t >= from && t < to;
            return t >= from || t < to;
        }

        /// <summary>
        /// How far into the period the time is: 0 at the start, 0.5 halfway, 1 at the end. Times
        /// outside the period are not clamped.
        /// </summary>
        public float InverseLerp(TimeDate time)
        {
            var elapsed = (time.DayTicks + TimeDate.TicksPerDay - _from.DayTicks) % TimeDate.TicksPerDay;
            return (float)elapsed / Length;
        }

        /// <summary>
        /// From the start of a to the end of b; meant for b starting where a ends.
        /// </summary>
        public static TimeDatePeriod operator +(TimeDatePeriod a, TimeDatePeriod b)
        {
            return new TimeDatePeriod(a._from, b._to);
        }

        public override string ToString()
        {
            return string.Format("[{0} - {1})", _from, _to);
        }
    }
}
