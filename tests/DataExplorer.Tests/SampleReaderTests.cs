/*
 * Checks two sample readers on small in-memory streams: an ADPCM reader that decodes 256-byte
 * blocks and a PCM reader for one to four bytes per sample. Each read goes through GetSamples with
 * a NewFrameRequestedEventArgs that asks for a count. The reader reports in Samples how many
 * samples it delivered and fills Buffer with floats on a 32768 full scale, so the assertions
 * multiply back by 32768.
 */
using System;
using System.IO;
using System.Linq;
using DataExplorer.DAL;
using TordeZo.SampleAccess;
using Xunit;

public class SampleReaderTests
{
    static NewFrameRequestedEventArgs Read(TordeZo.Media.ISamplesReader reader, int samples)
    {
        var e = new NewFrameRequestedEventArgs(samples);
        reader.GetSamples(e);
        return e;
    }

    /// <summary>
    /// Bytes 0 and 1 hold the predictor little-endian, byte 2 the step index and byte 3 the
    /// reserved byte; codes start at byte 4 and the rest of the 256 bytes stay zero.
    /// </summary>
    static byte[] AdpcmBlock(short predictor, byte index, byte reserved, params byte[] codes)
    {
        var block = new byte[256];
        block[0] = (byte)predictor;
        block[1] = (byte)(predictor >> 8);
        block[2] = index;
        block[3] = reserved;
        codes.CopyTo(block, 4);
        return block;
    }

    [Fact]
    public void AdpcmReaderDecodesABlockLowNibbleFirst()
    {
        // header 100 at step index 0, then codes 7, 7, 15, 0
        var data = AdpcmBlock(100, 0, 0, 0x77, 0x0F);
        var reader = new ADPCMReader(new BinaryReader(new MemoryStream(data)), 0, 8000, 256);

        var e = Read(reader, 5);

        Assert.Equal(5, e.Samples);
        Assert.Equal(new float[] { 100, 111, 141, 78, 87 }, Array.ConvertAll(e.Buffer, s => s * 32768));
    }

    [Fact]
    public void AdpcmReaderSeekingBackToTheStartDecodesTheBlockAgain()
    {
        var data = AdpcmBlock(100, 0, 0, 0x77, 0x0F);
        var reader = new ADPCMReader(new BinaryReader(new MemoryStream(data)), 0, 8000, 256);
        Read(reader, 3);

        // After three samples, seeking to zero must give the same five values as a fresh reader,
        // so the decoder state is taken again from the block header.
        reader.SeekAndReturnSamples(TimeSpan.Zero);

        Assert.Equal(new float[] { 100, 111, 141, 78, 87 }, Array.ConvertAll(Read(reader, 5).Buffer, s => s * 32768));
    }

    [Fact]
    public void AdpcmDecodingClampsToSixteenBitsAndStopsAtABadBlockHeader()
    {
        var stream = new MemoryStream();
        stream.Write(AdpcmBlock(32000, 88, 0, 0xF7, 0x0F), 0, 256);
        stream.Write(AdpcmBlock(0, 0, 1), 0, 256);
        stream.Position = 0;
        var reader = new ADPCMReader(new BinaryReader(stream), 0, 8000, 256);

        var e = Read(reader, 515);

        // 505 is the header sample plus 252 code bytes of two nibbles each; the second block's
        // nonzero reserved byte ends decoding short of the 515 asked for.
        Assert.Equal(505, e.Samples);
        Assert.Equal(new float[] { 32000, 32767, -28669, -32768 }, Array.ConvertAll(e.Buffer, s => s * 32768).Take(4));
    }

    [Theory]
    [InlineData(1, new byte[] { 192, 64 })]
    [InlineData(2, new byte[] { 0x00, 0x40, 0x00, 0xC0 })]
    [InlineData(3, new byte[] { 0, 0, 0x40, 0, 0, 0xC0 })]
    [InlineData(4, new byte[] { 0, 0, 0, 0x40, 0, 0, 0, 0xC0 })]
    public void PcmReaderDecodesEachSampleWidthToFullScale(int bytes, byte[] data)
    {
        var reader = new BitmapSampleReader(new BinaryReader(new MemoryStream(data)), 0, 100, (short)bytes, 1);

        var e = Read(reader, 2);

        Assert.Equal(2, e.Samples);
        // For one byte, 192 and 64 are read around 128, giving +64 and -64 of 128; for two bytes,
        // 0x4000 and 0xC000 are +16384 and -16384 of 32768; the wider rows scale the same way.
        Assert.Equal(new[] { 0.5f, -0.5f }, e.Buffer);
    }

    [Fact]
    public void PcmReaderSeeksToTheFrameOfTheTime()
    {
        // 4 bytes before the data, then 16-bit stereo at 4 Hz; the frame at 0.5 s is the third.
        var data = new byte[4 + 16];
        data[4 + 9] = 0x40;
        var reader = new BitmapSampleReader(new BinaryReader(new MemoryStream(data)), 4, 4, 4, 2);

        // At 4 Hz, 0.5 s is frame 2, and with 4 bytes per frame it starts at byte 4 + 8 = 12; so
        // data[13], set to 0x40, makes that frame's first sample 0x4000, or 0.5.
        Assert.Equal(4, reader.SeekAndReturnSamples(TimeSpan.FromSeconds(0.5)));
        Assert.Equal(0.5f, Read(reader, 2).Buffer[0]);
    }
}
