/*
 * Wraps a one-dimensional series of doubles with a run name and timestamp, offering element-wise
 * sum and difference, scalar scaling and division, and a series derived through an extension
 * method. Every operator returns a new instance stamped with the current time and without a run
 * name; GetDiffCounts alone carries the run name across.
 */
using System;
using LS20.ExtensionMethods;

namespace LS20.ViewModels
{
    public class SampleDataItem
    {
        public SampleDataItem(double[] sampleData)
        {
            Data = sampleData;
            Timestamp = DateTime.Now;
        }
        
        public double[] Data { get; set; }
        
        public string RunName { get; set; }
        
        public DateTime Timestamp { get; set; }

        public static SampleDataItem operator +(SampleDataItem a, SampleDataItem b)
        {
            // The shorter array sets the result length, so adding 4 values to 6 gives 4.
            if (a.Data.Length > b.Data.Length)
            {
                (a,b) = (b,a);
            }
            
            double[] newData = new double[a.Data.Length];
            
            int blen = b.Data.Length;
            for (int i = 0; i < a.Data.Length; i++)
            {
                newData[i] = i < blen ? a.Data[i] + b.Data[i] : a.Data[i];
            }
            
            return new SampleDataItem(newData);
        }
        
        /// <summary>
        /// A zero divisor yields infinity or NaN under double arithmetic instead of an exception.
        /// </summary>
        public static SampleDataItem operator /(SampleDataItem a, double b)
        {
            double[] newData = new double[a.Data.Length];
            
            for (int i = 0; i < a.Data.Length; i++)
            {
                newData[i] = a.Data[i] / b;
            }
            
            return new SampleDataItem(newData);
        }

        public static SampleDataItem operator *(SampleDataItem a, double b)
        {
            double[] newData = new double[a.Data.Length];
            
            for (int i = 0; i < a.Data.Length; i++)
            {
                newData[i] = a.Data[i] * b;
            }
            
            return new SampleDataItem(newData);
        }

        public static SampleDataItem operator -(SampleDataItem a, SampleDataItem b)
        {
            double sign = 1;
            // When a is longer the operands trade places and sign -1 restores a minus b: a {5,7,9}
            // and b {1,2} give {4,5}.
            if (a.Data.Length > b.Data.Length)
            {
                (a,b) = (b,a);
                sign = -1;
            }
            
            double[] newData = new double[a.Data.Length];
            
            int blen = b.Data.Length;
            for (int i = 0; i < a.Data.Length; i++)
            {
                newData[i] = i < blen ? sign * (a.Data[i] - b.Data[i]) : a.Data[i];
            }
            
            return new SampleDataItem(newData);
        }

        /// <summary>
        /// The result gets a new timestamp rather than this instance's.
        /// </summary>
        public SampleDataItem GetDiffCounts()
        {
            return new SampleDataItem(Data.GetDiffCounts()) { RunName = RunName };
        }
    }
} 
