/*
 * Smooths a stream of values with a short weighted moving average. A buffer holds the last two,
 * three or four inputs, all starting at zero. Each GetSmoothValue call shifts in the new value and
 * returns the weighted sum, with the largest weight on the newest input. The weights of each order
 * add up to one, so a constant input settles at that constant.
 */
using System.Collections.Generic;

namespace GARDENIA.Common
{
    public class LinearValueSmoother
    {

        private static readonly double[] Weights2ndOrder = new double[]
        {
            			(double)1.0/4.0,
			            (double)3.0/4.0,
        };

        private static readonly double[] Weights3thOrder = new double[]
        {
            			(double)1.0/12.0, 
			            (double)1.0/4.0, 
            			(double)2.0/3.0, 
        };

        private static readonly double[] Weights4thOrder = new double[]
        {
            			(double)1.0/24.0, 
			            (double)1.0/12.0, 
            			(double)1.0/4.0, 
            			(double)5.0/8.0
        };

        private readonly double[] weights;
        private readonly List<double> levelBuffer;

        public static LinearValueSmoother Create2ndOrderSmoother()
        {
            return new LinearValueSmoother(Weights2ndOrder);
        }

        public static LinearValueSmoother Create3thOrderSmoother()
        {
            return new LinearValueSmoother(Weights3thOrder);
        }

        public static LinearValueSmoother Create4thOrderSmoother()
        {
            return new LinearValueSmoother(Weights4thOrder);
        }

        private LinearValueSmoother(double[] weights_)
        {
            weights = weights_;

            levelBuffer = new List<double>();
            for (int index = 0; index < weights.Length; ++index)
            {
                levelBuffer.Add(0);
            }
        }

        public double GetSmoothValue(double level)
        {
            // Drops the oldest entry and appends the newest, so index 0 is the oldest and pairs
            // with the smallest weight; for example the 2nd-order smoother given 0 then 8 returns
            // 0, then 6.
            levelBuffer.RemoveAt(0);
            levelBuffer.Add(level);

            level = 0;

            for (int index = 0; index < weights.Length; ++index)
            {
                level += levelBuffer[index] * weights[index];
            }

            return level;
        }

        public void Clear()
        {
            // Zeroes the history in place and keeps its length, so the next outputs ramp up from
            // zero again.
            for (int index = 0; index < levelBuffer.Count; ++index)
            {
                levelBuffer[index] = 0;
            }
        }
    }
}
