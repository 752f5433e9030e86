/*
 * Scales samples by a gain stored in decibels: in auto mode a one-pole filter tracks the mean
 * square and sets the gain to bring its root to 0.1; otherwise a fixed gain is applied and lowered
 * whenever an output exceeds 1.
 */
namespace DataExplorer.DAL {
	using System;

	internal class WaveFilter {

		#region fields

		double a;
	
		double z2;
		bool isAutoGain;
		double average;
	
		#endregion


		#region Methods

		/// This function sets up the filter for AGC
		/// It sets up the Time Constant used for the IIR Filter
		public void Initialize(double NewTimeConstant_ms, double lc_dB) {

			// Initialize IIR filter
			z2 = 0;
			AverageGainLevel_dB		= lc_dB;
		
			// Set up IIR filter
			a						= Math.Exp(-0.8 * Math.PI / NewTimeConstant_ms);
		}

		/// This function applies the gain control to one sample and returns the result to the caller
		/// 	Input: the original audio sample
		/// 	Return: The audio sample after the application of the gain control
		public double ApplyGainControl(double x) {

			double Result = x;

			if (IsAutoGain) {

				z2						= a * z2 + (1 - a) * Math.Pow(Result, 2);
				// The floor keeps silence from dividing by zero below.
				z2						= (float)Math.Max(z2, 1e-9);

				// AGC
				AverageGainLevel		= Math.Min(0.1 / Math.Sqrt(z2), 10000);

				Result *= (float)AverageGainLevel;

			} else { 

				Result *= (float)AverageGainLevel;
				if (Result > 1) {
					// Lowering the stored gain by the overshoot makes this output exactly 1 and
					// keeps later samples at the reduced gain.
					AverageGainLevel	= AverageGainLevel / Result;
					Result = x * (float)AverageGainLevel;
				}
			}

			return Result;
		}

		#endregion

		#region Properties	

		public bool IsAutoGain {
			get { return isAutoGain; }
			set { isAutoGain = value; }
		}

		public double AverageGainLevel {
			get { return Math.Pow(10, (AverageGainLevel_dB) / 20); }
			set { AverageGainLevel_dB = 20 * Math.Log10(value); }
		}

		public double AverageGainLevel_dB {
			get { return average; }
			set { average = value; }
		}

		#endregion
	}
}	
