namespace DataExplorer.DAL {
	using System;

	/// IMA ADPCM decoding, one 4-bit code at a time (standard IMA step and index tables).
	class ImaAdpcmDecoder {

		/// Decoder state: Predictor is the predicted 16-bit sample, StepIndex the step index (0..88).
		internal struct DecoderState {
			public int Predictor;
			public int StepIndex;
		}

		static readonly int[] indexTable = { -1, -1, -1, -1, 2, 4, 6, 8, -1, -1, -1, -1, 2, 4, 6, 8 };

		static readonly int[] stepTable = {
			7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28, 31, 34, 37, 41, 45, 50, 55, 60, 66, 73, 80, 88, 97,
			107, 118, 130, 143, 157, 173, 190, 209, 230, 253, 279, 307, 337, 371, 408, 449, 494, 544, 598, 658, 724, 796,
			876, 963, 1060, 1166, 1282, 1411, 1552, 1707, 1878, 2066, 2272, 2499, 2749, 3024, 3327, 3660, 4026, 4428, 4871,
			5358, 5894, 6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899, 15289, 16818, 18500, 20350, 22385, 24623,
			27086, 29794, 32767 };

		/// Decodes one code and returns the new sample scaled to 32 bits (sample << 16).
		public int DecodeSample(byte code, ref DecoderState state) {

			int step		= stepTable[state.StepIndex];
			int diff		= step >> 3;

			if ((code & 1) != 0) diff += step >> 2;
			if ((code & 2) != 0) diff += step >> 1;
			if ((code & 4) != 0) diff += step;
			if ((code & 8) != 0) diff = -diff;

			state.Predictor	= Math.Max(short.MinValue, Math.Min(short.MaxValue, state.Predictor + diff));
			state.StepIndex	= Math.Max(0, Math.Min(88, state.StepIndex + indexTable[code & 0xF]));

			return			state.Predictor << 16;
		}
	}
}
