using System;

namespace TordeZo.SampleAccess
{
    /// <summary>
    /// A request for the next frame: the reader fills Buffer and sets Samples to the count delivered.
    /// </summary>
    public class NewFrameRequestedEventArgs : EventArgs
    {
        public NewFrameRequestedEventArgs(int samples)
        {
            Samples = samples;
            Buffer = new float[samples];
        }

        public int Samples { get; set; }

        public float[] Buffer { get; }
    }
}
