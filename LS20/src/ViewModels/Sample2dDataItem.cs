/*
 * Holds a two-column numeric table with two run names and two timestamps, and offers element-wise
 * sum, difference and scalar division. Each operator builds a new instance that reads only columns
 * 0 and 1, always has two columns, gets fresh timestamps and has no run names.
 */
using System;

namespace LS20.ViewModels
{
    public class Sample2dDataItem
    {
        /// <summary>
        /// Keeps the given array reference rather than copying it; both timestamps start at
        /// construction time.
        /// </summary>
        public Sample2dDataItem(double[,] sampleData)
        {
            Data = sampleData;
            RunATimestamp = DateTime.Now;
            RunBTimestamp = DateTime.Now;
        }
        
        public double[,] Data { get; }
        
        public DateTime RunATimestamp { get; set; }
        
        public DateTime RunBTimestamp { get; set; }

        public string RunNameA { get; set; }
        
        public string RunNameB { get; set; }
        
        public static Sample2dDataItem operator +(Sample2dDataItem a, Sample2dDataItem b)
        {
            // Length counts every element, not rows; after the swap a is the smaller table, so a
            // 3-row plus a 5-row table yields 3 rows.
            if (a.Data.Length > b.Data.Length)
            {
                (a, b) = (b, a);
            }
            
            var newData = new double[a.Data.GetLength(0), 2];

            var blen = b.Data.GetLength(0);
            for (var i = 0; i < a.Data.GetLength(0); i++)
            {
                newData[i, 0] = i < blen ? a.Data[i, 0] + b.Data[i, 0] : a.Data[i, 0];
                newData[i, 1] = i < blen ? a.Data[i, 1] + b.Data[i, 1] : a.Data[i, 1];
            }
            
            return new Sample2dDataItem(newData);
        }
        
        public static Sample2dDataItem operator /(Sample2dDataItem a, double b)
        {
            // A zero divisor follows double arithmetic, giving infinity or NaN instead of
            // throwing.
            var newData = new double[a.Data.GetLength(0), 2];
            
            for (var i = 0; i < a.Data.GetLength(0); i++)
            {
                newData[i, 0] = a.Data[i, 0] / b;
                newData[i, 1] = a.Data[i, 1] / b;
            }
            
            return new Sample2dDataItem(newData);
        }

        public static Sample2dDataItem operator -(Sample2dDataItem a, Sample2dDataItem b)
        {
            var sign = 1.0;
            // Swapping the operands and negating keeps the result equal to a minus b: column 0
            // values {5,7,9} minus {1,2} give -(1-5)=4 and -(2-7)=5.
            if (a.Data.Length > b.Data.Length)
            {
                (a, b) = (b, a);
                sign = -1.0;
            }
            
            var newData = new double[a.Data.GetLength(0), 2];

            var blen = b.Data.GetLength(0);
            for (var i = 0; i < a.Data.GetLength(0); i++)
            {
                newData[i, 0] = sign * (i < blen ? a.Data[i, 0] - b.Data[i, 0] : a.Data[i, 0]);
                newData[i, 1] = sign * (i < blen ? a.Data[i, 1] - b.Data[i, 1] : a.Data[i, 1]);
            }
            
            return new Sample2dDataItem(newData);
        }
    }
} 
