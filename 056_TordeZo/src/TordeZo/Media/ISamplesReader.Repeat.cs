using System;

namespace TordeZo.Media;

/// <summary>
/// Specifiziert einen Reader, der Samples liefert
/// </summary>
public interface ISamplesReader
{
    /// <summary>
    /// Setzt den Anfang des Samplereaders zu einer Zeit
    /// </summary>
    /// <returns>Gibt die Anzahl der verbleibenden Samples zurück</returns>
    long SeekAndReturnSamples(TimeSpan pTimeSpan);
    /// <summary>
    /// Holt neue Samples vom Reader
    /// </summary>
    void GetSamples(NewFrameRequestedEventArgs pArgs);
}
