using System;
using TordeZo.SampleAccess;


namespace TordeZo.Media
{
    /// <summary>
    /// Implementations pair a seek with later sample delivery, so seek first and then serve frame
    /// requests from that position.
    /// </summary>
    public interface ISamplesReader
    {
        /// <summary>
        /// Seekes the beginning of the audio file and returns the number of steps required. This is important for compressed formats like .mp3.
        /// </summary>
        /// <returns>Returns the number of steps required to get to the position. The next time you need a NewFrameRequested call, use the size argument and add the startpos.</returns>
        long SeekAndReturnSamples (TimeSpan position);


        /// <summary>
        /// Serves one frame request; its position follows the value last returned by
        /// SeekAndReturnSamples.
        /// </summary>
        void GetSamples(NewFrameRequestedEventArgs args);
    }
}
