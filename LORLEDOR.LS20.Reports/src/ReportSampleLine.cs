using System;

namespace LORLEDOR.LS20.Reports
{
    /// <summary>
    /// One report row: a timestamp plus one reading per channel. Only the first eight channels have
    /// their own property; later channels are reachable only through Data. Data has no default
    /// value, so it must be set before any ChannelNData getter is read, or that getter throws.
    /// </summary>
    public class ReportSampleLine
    {
        /// <summary>
        /// Channel 1 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel1Data {
            get {
                // Channel N is stored at index N-1, so it exists only when Length >= N. For
                // example, with 3 readings, Channel1Data to Channel3Data return Data[0] to
                // Data[2], and Channel4Data to Channel8Data return NaN. An empty array gives NaN
                // for all eight.
                if (Data.Length < 1) {
                    return double.NaN;
                }
                // Data is read on every call and never copied, so replacing the array or changing
                // an element changes the value returned here.
                return Data[0];
            }
        }

        /// <summary>
        /// Channel 2 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel2Data {
            get {
                if (Data.Length < 2) {
                    return double.NaN;
                }
                return Data[1];
            }
        }

        /// <summary>
        /// Channel 3 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel3Data {
            get {
                if (Data.Length < 3) {
                    return double.NaN;
                }
                return Data[2];
            }
        }

        /// <summary>
        /// Channel 4 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel4Data {
            get {
                if (Data.Length < 4) {
                    return double.NaN;
                }
                return Data[3];
            }
        }

        /// <summary>
        /// Channel 5 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel5Data {
            get {
                if (Data.Length < 5) {
                    return double.NaN;
                }
                return Data[4];
            }
        }

        /// <summary>
        /// Channel 6 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel6Data {
            get {
                if (Data.Length < 6) {
                    return double.NaN;
                }
                return Data[5];
            }
        }

        /// <summary>
        /// Channel 7 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel7Data {
            get {
                if (Data.Length < 7) {
                    return double.NaN;
                }
                return Data[6];
            }
        }

        /// <summary>
        /// Channel 8 data, or NaN if not included in the data array.
        /// </summary>
        public double Channel8Data {
            get {
                if (Data.Length < 8) {
                    return double.NaN;
                }
                return Data[7];
            }
        }

        /// <summary>
        /// The sample data. Note that this is a 1 dimensional array, which begins with the first channel's data.
        /// E.g. Channels 1 & 2 data would be combined into a single array which has 2 items. Channel 3 data point
        /// would be element 2 of the array (zero indexed). This is so that a variable number of channels can be supported
        /// dynamically.
        /// </summary>
        public double[] Data { get; set; }

        /// <summary>
        /// The timestamp for the given data.
        /// </summary>
        public DateTime Timestamp { get; set; }
    }
}
