/*
 * A moment of the game clock, in TimeController's ticks: 20 ticks a second, 1000 ticks a game
 * hour, 24000 a game day, and tick 0 is 06:00, so 12000 is 18:00 and 18000 is midnight. A time
 * built from hours, minutes and seconds gets the tick of that clock time within one day; a time
 * built from a tick count keeps the count as it is. Normalized is the fraction of the day since
 * 06:00: noon is 0.25.
 */
namespace Assets.Scripts.Tools
{
    public struct TimeDate
    {
        public const uint TicksPerHour = 1000;
        public const uint TicksPerDay = 24 * TicksPerHour;

        private const int SecondsPerDay = 24 * 3600;
        private const int DayStartSeconds = 6 * 3600;

        private readonly uint _ticks;

        /// <summary>
        /// 19:30:00 gives tick 13500; 04:30:00 gives 22500.
        /// </summary>
        public TimeDate(int hours, int minutes, int seconds)
        {
            var secondsOfDay = hours * 3600 + minutes * 60 + seconds;
            var secondsSinceDayStart = ((secondsOfDay - DayStartSeconds) % SecondsPerDay + SecondsPerDay) % SecondsPerDay;
            _ticks = (uint)(secondsSinceDayStart * (long)TicksPerHour / 3600);
        }

        public TimeDate(uint ticks)
        {
            _ticks = ticks;
        }

        public uint Ticks
        {
            get { return _ticks; }
        }

        /// <summary>
        /// The tick within the current day, 0 to 23999.
        /// </summary>
        public uint DayTicks
        {
            get { return _ticks % TicksPerDay; }
        }

        /// <summary>
        /// 0 at 06:00, 0.25 at noon, 0.5 at 18:00, 0.75 at midnight, just under 1 before 06:00.
        /// </summary>
        public float Normalized
        {
            get { return (float)DayTicks / TicksPerDay; }
        }

        public override string ToString()
        {
            var secondsOfDay = (DayTicks * 3600 / TicksPerHour + DayStartSeconds) % SecondsPerDay;
            return string.Format("{0:00}:{1:00}:{2:00}", secondsOfDay / 3600, secondsOfDay / 60 % 60, secondsOfDay % 60);
        }
    }
}
