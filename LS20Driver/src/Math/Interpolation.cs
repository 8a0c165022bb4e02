/*
 * Provides piecewise linear interpolation between paired x and y arrays, used to convert between
 * channel sizes and voltages. The base class keeps the pairs only when the lengths match, there
 * are at least two points and the x values are distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LS20Driver.Math
{
    public abstract class Interpolation
    {
        protected Interpolation(double[] x, double[] y)
        {
            var len = x.Length;
            if (len != y.Length || len <= 1 || x.Distinct().Count() != len) return;

            X = x;
            Y = y;
        }

        public double[] X { get; }

        public double[] Y { get; }

        public abstract double Interpolate(double p, int digits);
    }

    /// <summary>
    ///  Key value (x,y) must be a specific order
    ///  index 0 must be the minimum of the x values
    ///  as x values increases y must also increase
    /// </summary>
    public sealed class LinearInterpolation : Interpolation
    {
        readonly bool baseSet;
        readonly int len;
        readonly List<double> lX;

        public LinearInterpolation(double[] x, double[] y) : base(x, y)
        {
            len = X.Length;
            if (len <= 1)
                return;

            baseSet = true;
            lX = X.ToList();
        }

        public override double Interpolate(double p, int digits)
        {
            if (!baseSet)
                return double.NaN;

            double firstsmaller;

            try
            {
                // Finds the first x at or above p, so X must ascend; a p above every x gives NaN,
                // and a p at or below X[0] gives Y[0].
                firstsmaller = X.First(s => s >= p);
            }
            catch (InvalidOperationException)
            {
                return double.NaN;
            }

            var index = lX.IndexOf(firstsmaller);

            if (index == -1)
                return double.NaN;

            // A p within 0.01 of the last x takes the last y directly.
            if (index == len - 1 && System.Math.Abs(X[index] - p) < 0.01)
                return Y[len - 1];

            if (index == 0)
                return Y[0];

            // Weights the two neighbours by distance, e.g. X {1,2,4}, Y {10,20,40}, p 3: upper
            // index 2, weights 0.5 and 0.5, result 30.
            var denominator = X[index] - X[index - 1];

            var predator = (X[index] - p) / denominator;
            var predatee = (p - X[index - 1]) / denominator;

            var result = Y[index - 1] * predator + Y[index] * predatee;
            return System.Math.Round(result, digits);
        }
    }
}
