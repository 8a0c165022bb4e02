/*
 * Holds one comparison record of two runs, A and B, across eight channels, with a timestamp and
 * run type for each run. Each ChannelNDataRunX getter reads one fixed cell of the Data matrix: row
 * N-1 for the channel, and column 0 for run A or column 1 for run B. Data starts with an
 * eight-by-two table and can be replaced.
 */
using System;

namespace LORLEDOR.LS20.Reports
{
    public class RunToRunSampleBar
    {
        /// <summary>
        /// A replacement array needs at least eight rows and two columns, or the channel getters
        /// throw IndexOutOfRangeException.
        /// </summary>
        public double[,] Data { get; set; } = new double[,]
        {
            { 50, 45 },
            { 41, 33 },
            { 38, 36 },
            { 29, 25},
            { 20, 23 },
            { 18, 17 },
            { 19, 35},
            { 23, 13}
        };

        public double Channel1DataRunA
        {
            // With the initial table this returns 50, and Channel1DataRunB returns 45.
            get { return Data[0, 0]; }
        }
        public double Channel1DataRunB
        {
            get { return Data[0, 1]; }
        }
        public double Channel2DataRunA
        {
            get { return Data[1, 0]; }
        }
        public double Channel2DataRunB
        {
            get { return Data[1, 1]; }
        }
        public double Channel3DataRunA
        {
            get { return Data[2, 0]; }
        }
        public double Channel3DataRunB
        {
            get { return Data[2, 1]; }
        }
        public double Channel4DataRunA
        {
            get { return Data[3, 0]; }
        }
        public double Channel4DataRunB
        {
            get { return Data[3, 1]; }
        }

        /// <summary>
        /// Channel 5 reads row index 4, giving 20 for run A and 23 for run B with the initial
        /// values.
        /// </summary>
        public double Channel5DataRunA
        {
            get { return Data[4, 0]; }
        }
        public double Channel5DataRunB
        {
            get { return Data[4, 1]; }
        }
        public double Channel6DataRunA
        {
            get { return Data[5, 0]; }
        }
        public double Channel6DataRunB
        {
            get { return Data[5, 1]; }
        }
        public double Channel7DataRunA
        {
            get { return Data[6, 0]; }
        }
        public double Channel7DataRunB
        {
            get { return Data[6, 1]; }
        }
        public double Channel8DataRunA
        {
            get { return Data[7, 0]; }
        }
        public double Channel8DataRunB
        {
            get { return Data[7, 1]; }
        }

        public DateTime RunATimestamp { get; set; }
        public DateTime RunBTimestamp { get; set; }
        public string RunTypeA { get; set; }
        public string RunTypeB { get; set; }
    }
}
