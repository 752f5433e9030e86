/*
 * Names three wave format codes as 16-bit unsigned enum values.
 */
namespace TordeZo.Media
{
	public enum WaveFormat : ushort
	{
		Uncompressed24Bit = 0x01,
		ImaAdpcm = 0x11, 
		Uncompressed32Bit = 0xFFFE
	}
}
