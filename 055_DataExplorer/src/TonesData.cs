/*
 * Holds a list of tones with an x-step and an integer start and end frequency.
 */
using System.Collections.Generic;

namespace DataExplorer
{
    public class TonesData
    {
        public List<Tone> Tones { get; set; }
        public double dXStep { get; set; }
        public int FrequencyStart { get; set; }
        public int FrequencyEnd { get; set; }
    }
}
