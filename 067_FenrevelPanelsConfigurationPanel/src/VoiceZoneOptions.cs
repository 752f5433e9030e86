/*
 * Represents the voice zone flash record: a header followed by MaximumVoiceZones (1) VoiceZone
 * entries.
 */
using System.IO;
using Fenrevel.Flash;

namespace Fenrevel.Panels.Configuration.PanelFlash;

public sealed class VoiceZoneOptions : IFlashRecord
{
    public const int MaximumVoiceZones = 1;

    private FlashHeader _header;
    private VoiceZone[] _voiceZone;

    public FlashHeader Header
    {
        get { return _header; }
        set { _header = value; }
    }

    public VoiceZone[] VoiceZone
    {
        get { return _voiceZone; }
        set { _voiceZone = value; }
    }

    public void Serialize(Stream stream)
    {
        _header.Serialize(stream);
        stream.SerializeArray(_voiceZone, VoiceZoneOptions.MaximumVoiceZones);
    }

    public void Deserialize(Stream stream)
    {
        // A fresh header is made before reading, so loading does not need prior Init.
        _header = new FlashHeader();
        _header.Deserialize(stream);

        _voiceZone = stream.DeserializeArray<VoiceZone>(VoiceZoneOptions.MaximumVoiceZones);
    }

    public void Init()
    {
        this.InitFields();
    }
}
