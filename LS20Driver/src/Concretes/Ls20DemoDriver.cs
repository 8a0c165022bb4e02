/*
 * Simulates a particle-counter driver in memory, so callers can run without hardware. The
 * constructor fixes the model, the channel sizes and the view volume, and most getters return
 * these stored values or fixed constants. Write methods either store into fields, which later
 * getters read back, or just report success. GetOneSecondSample picks a scripted count series from
 * TestId, and the helper series advance through testCount. Changing TestId resets testCount to -1,
 * so each scenario starts again from its first phase.
 */
using LS20Driver.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LS20Driver.Concretes
{
	public class Ls20DemoDriver : Ls20Driver
	{
		/// <summary>
		/// Eight starting voltages that WriteCalibrationChannelVoltage edits in place.
		/// GetCalibrationVoltage hands out this same array, so callers see later writes.
		/// </summary>
		private readonly int[] calibrationVoltages = new int[] { 87, 167, 472, 802, 1395, 2442, 4558, 9733 };
		private readonly string[] demoCalChannelSizes;
		private readonly string[] demoUserChannelSizes;

		private readonly string modelName;
		private readonly bool randomData;
		private DateTime lastCalibratedDate;
		/// <summary>
		/// Starts at -1 because each series method increments it before use, so the first sample
		/// uses index 0.
		/// </summary>
		private int testCount = -1;
		private int testId;

		public Ls20DemoDriver(string modelName, string channelSizes, int syringeSize, DateTime lastCalibratedDate, bool randomData)
		{
			this.modelName = modelName;
			this.SyringeSize = syringeSize;
			this.randomData = randomData;
			this.lastCalibratedDate = lastCalibratedDate;

			// Any model name other than "LS-20" uses the LS-60 option sets.
			string[] options = modelName == "LS-20" ? Ls20ChannelOptions.Ls20Options : Ls60ChannelOptions.Ls60Options;
			foreach (var option in options)
			{
				// The sizes are compared as numbers, so "1,5,10" matches the option "1.0,5.0,10.0";
				// a match makes the input the user sizes, split on commas. When nothing matches,
				// the first option set is used instead.
				if (SameSizes(channelSizes, option))
				{
					this.demoUserChannelSizes = channelSizes.Split(',');
				}
			}

			if (this.demoUserChannelSizes == null)
			{
				this.demoUserChannelSizes = options.Length > 0
					? options[0].Split(',')
					: null;
			}

			// The 0.05 view volume applies only to LS-60 when channelSizes are the sizes of the
			// first LS-60 option. Every other case, including all LS-20 setups, gets a volume of 1.
			if (this.modelName == "LS-60" && SameSizes(options[0], channelSizes))
			{
				this.ViewVolume = 0.05;
			}
			else
			{
				this.ViewVolume = 1;
			}

			// Calibration and user sizes share one array, so both getters parse the same values.
			this.demoCalChannelSizes = this.demoUserChannelSizes;
		}

		public override string ConnectionString => "Demo Driver";

		public override DriverMode Mode => DriverMode.Demo;

		public int TestId
		{
			get
			{
				return this.testId;
			}

			set
			{
				// Setting the same id again keeps the current progress through a series. Only a
				// different id restarts it.
				if (value != this.testId)
				{
					this.testId = value;
					this.testCount = -1;
				}
			}
		}

		public override Task<bool> ClearOldData()
		{
			return Task.FromResult(true);
		}

		public override Task<bool> Flush()
		{
			// Each call flips the flag, so two calls restore the earlier state.
			this.Flushing = !this.Flushing;
			return Task.FromResult(true);
		}

		public override Task<double[]> GetCalibrationChannelSizes()
		{
			var channelSizes = new double[this.demoCalChannelSizes.Length];
			for (var i = 0; i < this.demoCalChannelSizes.Length; i++)
			{
				// Spaces are trimmed first. The parse uses the invariant culture and allows only a
				// decimal point, so "2.5" works but a sign or an exponent throws a
				// FormatException.
				channelSizes[i] = double.Parse(this.demoCalChannelSizes[i].Trim(' '), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
			}

			return Task.FromResult(channelSizes);
		}

		public override Task<DateTime> GetCalibrationDueDate()
		{
			// The due date is always twelve months after the stored last calibration date.
			return Task.FromResult(lastCalibratedDate.AddMonths(12));
		}

		public override Task<ushort> GetCalibrationReferenceVoltage()
		{
			return Task.FromResult<ushort>(87);
		}

		public override Task<int[]> GetCalibrationVoltage()
		{
			return Task.FromResult(this.calibrationVoltages);
		}

		public override Task<bool> GetDeviceStatus(DeviceStatuses deviceStatus)
		{
			return Task.FromResult(true);
		}

		public override Task<string> GetFirmwareVersion()
		{
			return Task.FromResult("(DEMO - N/A)");
		}

		public override Task<int> GetFlowRate()
		{
			// Gives 60 for "LS-60" and 20 for any other model name.
			return Task.FromResult(this.modelName == "LS-60" ? 60 : 20);
		}

		public override Task<string> GetFlowUnit()
		{
			return Task.FromResult("ml/m");
		}

		public override Task<DateTime> GetLastCalibratedDate()
		{
			return Task.FromResult(lastCalibratedDate);
		}

		public override Task<string> GetModelName()
		{
			return Task.FromResult(this.modelName);
		}

		public override Task<int> GetPlatformHeight()
		{
			return Task.FromResult(this.PlatformHeight);
		}

		public override Task<string> GetSerialNumber()
		{
			// Builds the serial from fixed parts. "LS-20" gives "010148002" and any other model
			// gives "010142002".
			var units = this.modelName == "LS-20" ? 48 : 42;
			return Task.FromResult($"0101{units}002");
		}

		public override Task<int> GetSyringeSize()
		{
			return Task.FromResult(this.SyringeSize);
		}

		public override Task<double> GetTare()
		{
			return Task.FromResult<double>(0);
		}

		public override Task<double[]> GetUserDefinedSizes()
		{
			var channelSizes = new double[this.demoUserChannelSizes.Length];
			for (var i = 0; i < this.demoUserChannelSizes.Length; i++)
			{
				channelSizes[i] = double.Parse(this.demoUserChannelSizes[i].Trim(' '), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
			}

			return Task.FromResult(channelSizes);
		}

		public override Task<int[]> GetUserDefinedVoltage()
		{
			// A fresh array with the same starting values as calibrationVoltages. It never
			// reflects WriteCalibrationChannelVoltage.
			return Task.FromResult(new[] { 87, 167, 472, 802, 1395, 2442, 4558, 9733 });
		}

		public override Task<double> GetViewVolume()
		{
			return Task.FromResult(this.ViewVolume);
		}

		public override Task<bool> LoadSyringe()
		{
			return Task.FromResult(true);
		}

		public override Task<bool> SetPlatformHeight(int height)
		{
			this.PlatformHeight = height;
			return Task.FromResult(true);
		}

		public override Task<bool> SetStirSpeed(int speed)
		{
			this.StirSpeed = speed;
			return Task.FromResult(true);
		}

		public override Task<bool> StartDevice()
		{
			return Task.FromResult(true);
		}

		public override Task<bool> UnloadSyringe()
		{
			return Task.FromResult(true);
		}

		public override Task<int[]> WriteCalibrationChannelVoltage(int index, int newVoltage)
		{
			// The index is not checked. A value outside 0 to 7 throws IndexOutOfRangeException
			// from the array access.
			this.calibrationVoltages[index] = newVoltage;
			return this.GetCalibrationVoltage();
		}

		public override Task<bool> WriteCalibrationDueDate(DateTime calDueDate)
		{
			// The value is stored as the last calibration date, so GetCalibrationDueDate then
			// returns this value plus twelve months.
			this.lastCalibratedDate = calDueDate;
			return Task.FromResult(true);
		}

		public override Task<bool> WriteCalibrationParticleChannelSizes(IEnumerable<string> particleSizeStrings)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteCalibrationReferenceVoltage(uint mV)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteCalibrationVoltages(IEnumerable<int> voltages)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteFlowRate(int flowRate)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteLastCalibratedDate(DateTime newDate)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteModelName(string newModelName)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteSerialNumber(int serialNumber)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteSyringeSize(ushort syringeSize)
		{
			this.SyringeSize = syringeSize;
			return Task.FromResult(true);
		}

		public override Task<bool> WriteTare(double tare)
		{
			this.Tare = tare;
			return Task.FromResult(true);
		}

		public override Task<bool> WriteUserDefinedVoltages(IEnumerable<int> voltages)
		{
			return Task.FromResult(true);
		}

		public override Task<bool> WriteUserParticleChannelSizes(IEnumerable<string> particleSizes)
		{
			return Task.FromResult(true);
		}

		public override async Task<bool> WriteViewVolume(double viewVolume)
		{
			return await Task.FromResult(true);
		}

		protected override async Task<double[]> GetOneSecondSample()
		{
			// Each sample waits 250 ms, which paces callers that loop on samples.
			await Task.Delay(250);

			if (this.TestId == 1)
			{
				return this.GetOneSecondSampleSensorResolution();
			}

			if (this.TestId == 2)
			{
				return this.GetOneSecondSampleMovingWindow();
			}

			if (this.TestId == 3)
			{
				return new double[] { 0, 0, 0, 0, 0, 0, 0, 0 };
			}

			if (this.TestId == 4)
			{
				// Test 4 puts 1266 in the first five channels and divides it for the sixth. A
				// syringe of 10 gives 1266 / 0.54 ≈ 2344.4, rounded to 2344. Any other size gives
				// 1266 / 1.78 ≈ 711.2, rounded to 711.
				var size = System.Math.Round(1266d);
				var dilutionFactor = this.SyringeSize == 10 ? 0.54 : 1.78;
				return new double[] { size, size, size, size, size, System.Math.Round(size / dilutionFactor), 0, 0 };
			}

			// Random.Next excludes its upper bound, so the last channel, Next(0, 1), is always 0.
			// The other channels fall in ranges that shrink from the first channel to the last.
			// Without random data, the counts fall by powers of ten from 10,000,000 down to 1.
			return this.randomData
				? new double[]
						{
						new Random().Next(420, 510),
						new Random().Next(80, 140),
						new Random().Next(20, 30),
						new Random().Next(12, 19),
						new Random().Next(8, 11),
						new Random().Next(4, 8),
						new Random().Next(1, 4),
						new Random().Next(0, 1)
						}
				: new double[] { 10000000, 1000000, 100000, 10000, 1000, 100, 10, 1 };
		}

		protected override Task<bool> StopDevice()
		{
			return Task.FromResult(true);
		}

		/// <summary>
		/// Compares two comma-separated channel sets size by size, as numbers.
		/// </summary>
		private static bool SameSizes(string first, string second)
		{
			// Both lists must have the same count and order. "1,5" does not match "5,1" or
			// "1,5,10".
			return first.Split(',').Select(ToSize).SequenceEqual(second.Split(',').Select(ToSize));
		}

		/// <summary>
		/// A size that is no number reads as NaN, which matches no option's size.
		/// </summary>
		private static double ToSize(string size)
		{
			return double.TryParse(size, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : double.NaN;
		}

		/// <summary>
		/// Fills only channels 3 to 5, each a nested sum divided by three times millsPerSample. For
		/// (3500, 1200, 18, 2), the divisor is 6, giving 4718 / 6 ≈ 786.3, 1218 / 6 = 203 and 18 /
		/// 6 = 3.
		/// </summary>
		private static double[] CalcCounts(double p1, double p2, double p3, int millsPerSample)
		{
			return new double[] { 0, 0, 0, (p1 + p2 + p3) / (3 * millsPerSample), (p2 + p3) / (3 * millsPerSample), p3 / (3 * millsPerSample), 0, 0 };
		}

		/// <summary>
		/// Uses integer division of testCount by 6, so each phase lasts six calls. Calls 0 to 5 are
		/// phase 0, and so on. From call 24 on, every channel is zero.
		/// </summary>
		private double[] GetOneSecondSampleMovingWindow()
		{
			var millsPerSample = 2;
			this.testCount++;
			if (this.SyringeSize == 10)
			{
				if (this.randomData)
				{
					switch (this.testCount / (millsPerSample * 3))

					{
						case 0:
							return CalcCounts(3500, 1200, 18, millsPerSample);
						case 1: return CalcCounts(3200, 1300, 103, millsPerSample);
						case 2: return CalcCounts(3156, 1853, 141, millsPerSample);
						case 3: return CalcCounts(1957, 1957, 109, millsPerSample);
						default: return new double[] { 0, 0, 0, 0, 0, 0, 0, 0 };
					}
				}

				// A syringe of 10 without random data stays on the phase-0 counts for every call
				// and never reaches zeros.
				return CalcCounts(3500, 1200, 18, millsPerSample);
			}

			// Every other syringe size follows this four-phase table whether randomData is set or
			// not.
			switch (this.testCount / (millsPerSample * 3))
			{
				case 0: return CalcCounts(2941, 1969, 18, millsPerSample);
				case 1: return CalcCounts(2860, 1853, 141, millsPerSample);
				case 2: return CalcCounts(1381, 2157, 103, millsPerSample);
				case 3: return CalcCounts(1500, 1480, 109, millsPerSample);
				default: return new double[] { 0, 0, 0, 0, 0, 0, 0, 0 };
			}
		}

		/// <summary>
		/// Because millsPerSample is a double, every count is a fraction, and the phase is
		/// testCount / 3 cast to int. For example, 1200 / 3 = 400, 1000 / 3 ≈ 333.3 and 120 / 3 =
		/// 40.
		/// </summary>
		private double[] GetOneSecondSampleSensorResolution()
		{
			var millsPerSample = 3d;
			this.testCount++;
			if (this.SyringeSize == 10)
			{
				if (this.randomData)
				{
					// With a syringe of 10 and random data, calls 0 to 8 give 400, 333.3 and 40.
					// From call 9 on, they give 560, 333.3 and about 106.7.
					switch ((int)(this.testCount / millsPerSample))
					{
						case 0: return new double[] { 0, 0, 0, 1200 / millsPerSample, 1000 / millsPerSample, 120 / millsPerSample, 0, 0 };
						case 1: return new double[] { 0, 0, 0, 1200 / millsPerSample, 1000 / millsPerSample, 120 / millsPerSample, 0, 0 };
						case 2: return new double[] { 0, 0, 0, 1200 / millsPerSample, 1000 / millsPerSample, 120 / millsPerSample, 0, 0 };
						default: return new double[] { 0, 0, 0, 1680 / millsPerSample, 1000 / millsPerSample, 320 / millsPerSample, 0, 0 };
					}
				}

				return new double[] { 0, 0, 0, 1200 / millsPerSample, 1000 / millsPerSample, 120 / millsPerSample, 0, 0 };
			}

			// For other syringe sizes, calls 0 to 8 give about 616.7, 333.3 and 60.
			if ((int)(this.testCount / millsPerSample) < 3)
			{
				return new double[] { 0, 0, 0, 1850 / millsPerSample, 1000 / millsPerSample, 180 / millsPerSample, 0, 0 };
			}

			// Calls 9 to 59 give about 583.3, 333.3 and 93.3. From call 60 on, the counts are 560,
			// 333.3 and about 106.7.
			if ((int)(this.testCount / millsPerSample) < 20)
			{
				return new double[] { 0, 0, 0, 1750 / millsPerSample, 1000 / millsPerSample, 280 / millsPerSample, 0, 0 };
			}

			return new double[] { 0, 0, 0, 1680 / millsPerSample, 1000 / millsPerSample, 320 / millsPerSample, 0, 0 };
		}
	}
}
