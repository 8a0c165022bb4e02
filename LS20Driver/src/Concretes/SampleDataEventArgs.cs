/*
 * Carries one reading array with its progress count, progress goal and last-item flag to both
 * per-millilitre and per-sample callbacks; the values are fixed at construction.
 */
using System;

namespace LS20Driver.Concretes
{
    public class SampleDataEventArgs : EventArgs
    {
        public SampleDataEventArgs(double[] data, int totalProgress, int progressGoal, bool lastSample = false)
        {
            SampleData = data;
            Progress = totalProgress;
            TotalSample = progressGoal;
            LastSample = lastSample;
        }

        public bool LastSample { get; }
        public int Progress { get; }
        public double[] SampleData { get; }
        public int TotalSample { get; }
    }
}
