using System;

namespace Evrerel.MathLib
{
    public static class MathEx
    {
        /// <summary>
        /// Moves value toward target by at most step.
        /// </summary>
        public static void go_to(ref float value, float target, float step)
        {
            value = value < target ? Math.Min(value + step, target) : Math.Max(value - step, target);
        }
    }
}
