/*
 * Static helpers for random values, clamping and sine-shaped easing; all the random helpers draw
 * on one shared Random instance.
 */
using System;
using Microsoft.Xna.Framework;

namespace ABand
{
    public static class MoreMathHelper
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// The result lies in [minimum, maximum) when maximum &gt; minimum; for example, (0.4, 0.8)
        /// with NextDouble 0.5 gives 0.6.
        /// </summary>
        public static float GetRandomFloat(float minimum, float maximum)
        {
            var range = maximum - minimum;
            return minimum + (float) (range*random.NextDouble());
        }

        /// <summary>
        /// Returns a value from 0 to upperBound - 1.
        /// </summary>
        public static int GetRandomInteger(int upperBound)
        {
            return random.Next(upperBound);
        }

        public static Vector2 GetRandomVector2(Vector2 min, Vector2 max)
        {
            var outVector = Vector2.Zero;
            outVector.X = GetRandomFloat(min.X, max.X);
            outVector.Y = GetRandomFloat(min.Y, max.Y);
            return outVector;
        }

        public static Vector2 GetRandomVector2(int minX, int maxX, int minY, int maxY)
        {
            var outVector = Vector2.Zero;
            outVector.X = GetRandomFloat(minX, maxX);
            outVector.Y = GetRandomFloat(minY, maxY);
            return outVector;
        }

        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            return (value > max) ? max : value;
        }

        public static float ClampMax(float value, float max)
        {
            return (value > max) ? max : value;
        }

        public static int ClampMaxInt(int value, int max)
        {
            return (value > max) ? max : value;
        }

        public static float ClampMin(float value, float min)
        {
            return (value < min) ? min : value;
        }

        public static int ClampMinInt(int value, int min)
        {
            return (value < min) ? min : value;
        }


        /// <summary>
        /// True when a draw from 0..9999 exceeds 10000 - probability, which covers probability - 1
        /// values. For example, 3000 gives 2999 in 10000, and 1 or less is never true.
        /// </summary>
        public static bool GetRandomTrue(int probability)
        {
            return GetRandomInteger(10000) > 10000 - probability;
        }

        /// <summary>
        /// Starts at the midpoint at t = 0, reaches max at a quarter period and min at three
        /// quarters. For example, period 7000, min -1, max 1 and t = 1750 give 1.
        /// </summary>
        public static double SinTransition(float t, float period, float min, float max)
        {
            return (1 + Math.Sin(Math.PI*2*t/period))*(max - min)/2 + min;
        }

        /// <summary>
        /// sqrt(1 + sin) peaks at √2, so the result spans min to about min + 0.71*(max - min) and
        /// never reaches max.
        /// </summary>
        public static double SinSqrtTransition(float t, float period, float min, float max)
        {
            return Math.Sqrt(1 + Math.Sin(Math.PI*2*t/period))*(max - min)/2 + min;
        }

        /// <summary>
        /// (1 + sin)^x peaks at 2^x, so only x = 1 spans exactly min to max; x = 2 peaks at min +
        /// 2*(max - min).
        /// </summary>
        public static double SinOverXTransition(float t, float period, int x, float min, float max)
        {
            return Math.Pow(1 + Math.Sin(Math.PI*2*t/period), x)*(max - min)/2 + min;
        }
    }
}
