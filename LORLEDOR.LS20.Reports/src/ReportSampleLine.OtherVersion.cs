/*
 * Holds one timestamped report sample whose Data array supplies eight named channel values.
 */
namespace LORLEDOR.LS20.Reports
{
    using System;

    public class ReportSampleLine
    {
        /// <summary>
        /// Channel1Data through Channel8Data read Data directly, so Data must be set and hold at
        /// least eight values before any of them is read.
        /// </summary>
        public double Channel1Data => Data[0];
        public double Channel2Data => Data[1];
        public double Channel3Data => Data[2];
        public double Channel4Data => Data[3];
        public double Channel5Data => Data[4];
        public double Channel6Data => Data[5];
        public double Channel7Data => Data[6];
        public double Channel8Data => Data[7];

        public double[] Data { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
