/*
 * Rounds a double up or down to a given number of decimal places by scaling it by a power of ten,
 * applying Math.Ceiling or Math.Floor, then scaling back.
 */
using System;

namespace Assets.Scripts.Tools
{
    public static class EnhancedMath
    {
        private enum RoundingDirection { Up, Down }

        private delegate double RoundingFunction(double value);

        public static double RoundUp(double value, int precision)
        {
            return Round(value, precision, RoundingDirection.Up);
        }

        public static double RoundDown(double value, int precision)
        {
            return Round(value, precision, RoundingDirection.Down);
        }

        private static double Round(double value, int precision, RoundingDirection roundingDirection)
        {
            RoundingFunction roundingFunction = roundingDirection == RoundingDirection.Up
                ? (RoundingFunction)Math.Ceiling
                : (RoundingFunction)Math.Floor;

            // Example: RoundUp(1.231, 2) scales to about 123.1, ceils to 124 and scales back to
            // about 1.24; a negative precision rounds to tens, hundreds and so on.
            double scale = Math.Pow(10, precision);
            double scaled = value * scale;
            double nearest = Math.Round(scaled);
            value = nearest / scale == value ? nearest : scaled;
            value = roundingFunction(value);

            return value * Math.Pow(10, -1 * precision);
        }
    }
}
