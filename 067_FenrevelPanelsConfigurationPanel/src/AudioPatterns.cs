/*
 * Describes the audio pattern flash record. AudioPatterns holds a header and then a table of
 * AudioPattern entries. Each entry holds a priority, a name, a command count and a fixed block of
 * AudioCommandWithParameters. At every level, Serialize writes the fields in declaration order
 * with explicit widths, and Deserialize reads them back in that same order and width, so the
 * writer and reader of a type must change together. Init at each level allocates the nested arrays
 * at their maximum sizes, so a freshly built record has every slot present before it is written.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class AudioCommandWithParameters : IFlashSerializable
{
    private AudioCommand _command;
    private ushort _commandParameter1;
    private byte _commandParameter2;

    public AudioCommand Command
    {
        get { return _command; }
        set { _command = value; }
    }

    public ushort CommandParameter1
    {
        get { return _commandParameter1; }
        set { _commandParameter1 = value; }
    }

    public byte CommandParameter2
    {
        get { return _commandParameter2; }
        set { _commandParameter2 = value; }
    }

    public void Serialize(Stream stream)
    {
        // Each value is written with an explicit width: the command as one byte, the first
        // parameter as two bytes and the second as one byte. Deserialize must use the same widths,
        // or every later field would be misread.
        stream.SerializeInt(_command, typeof(byte));
        stream.SerializeInt(_commandParameter1, typeof(ushort));
        stream.SerializeInt(_commandParameter2, typeof(byte));
    }

    public void Deserialize(Stream stream)
    {
        _command = stream.DeserializeInt<AudioCommand>(typeof(byte));
        _commandParameter1 = stream.DeserializeInt<ushort>(typeof(ushort));
        _commandParameter2 = stream.DeserializeInt<byte>(typeof(byte));
    }

    public void Init()
    {
        this.InitFields();
    }
}

public sealed class AudioPattern : IFlashSerializable
{
    public const int MaximumCommands = 50;
    public const int StandardTextLength = 21;

    private byte _patternPriority;
    private string _name;
    private byte _commandsCount;
    private AudioCommandWithParameters[] _commands;

    public byte PatternPriority
    {
        get { return _patternPriority; }
        set { _patternPriority = value; }
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public byte CommandsCount
    {
        get { return _commandsCount; }
        set { _commandsCount = value; }
    }

    public AudioCommandWithParameters[] Commands
    {
        get { return _commands; }
        set { _commands = value; }
    }

    public void Serialize(Stream stream)
    {
        stream.SerializeInt(_patternPriority, typeof(byte));
        stream.SerializeString(_name, AudioPattern.StandardTextLength);
        // The count is stored as its own byte ahead of the commands. It does not limit how many
        // commands are written, because the array always goes out as MaximumCommands (50) entries.
        stream.SerializeInt(_commandsCount, typeof(byte));
        stream.SerializeArray(_commands, AudioPattern.MaximumCommands);
    }

    public void Deserialize(Stream stream)
    {
        _patternPriority = stream.DeserializeInt<byte>(typeof(byte));
        _name = stream.DeserializeString(AudioPattern.StandardTextLength);
        _commandsCount = stream.DeserializeInt<byte>(typeof(byte));
        _commands = stream.DeserializeArray<AudioCommandWithParameters>(AudioPattern.MaximumCommands);
    }

    public void Init()
    {
        this.InitFields();
        // Allocates all 50 command slots, matching the fixed count that Serialize and Deserialize
        // pass for the commands block.
        this.Commands = Structure.NewArray<AudioCommandWithParameters>(AudioPattern.MaximumCommands);
    }
}

public sealed class AudioPatterns : IFlashRecord
{
    public const int MaximumSynthesizedTones = 14;
    public const int MaximumMessageCount = 255;
    /// <summary>
    /// 14 + 255 = 269 pattern slots in the record.
    /// </summary>
    public const int MaximumAudioPatterns = MaximumSynthesizedTones + MaximumMessageCount;

    private FlashHeader _header;
    private AudioPattern[] _audioPatterns;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public AudioPattern[] AudioPattern
    {
        get { return _audioPatterns; }
        set { _audioPatterns = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        // Here the entry count comes from the current array's length, while Deserialize always
        // reads MaximumAudioPatterns (269). Init allocates exactly 269, so an initialized record
        // is written with the same number of entries that Deserialize reads back.
        stream.SerializeArray(_audioPatterns, AudioPattern.Length);
    }

    public void Deserialize(Stream stream)
    {
        // A fresh header is created before reading, so Deserialize does not depend on Init having
        // run first.
        _header = new FlashHeader();
        _header.Deserialize(stream);

        _audioPatterns = stream.DeserializeArray<AudioPattern>(AudioPatterns.MaximumAudioPatterns);
    }

    public void Init()
    {
        this.InitFields();
        this.AudioPattern = Structure.NewArray<AudioPattern>(AudioPatterns.MaximumAudioPatterns);
    }
}
