/*
 * Maps wave format names to tag values stored as 16-bit unsigned integers.
 */
namespace TordeZo.Media;
public enum WaveFormat : ushort
{
    Uncompressed24Bit = 0x0001,
    ImaAdpcm = 0x0011,
    Uncompressed32Bit = 0xFFFE,
}
