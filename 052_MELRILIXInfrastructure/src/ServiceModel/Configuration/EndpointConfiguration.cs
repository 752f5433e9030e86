namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    using System;
    using System.Text;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Use <see cref="Encoding"/> to indicate the encoding value of an endpoint.
    /// </summary>
    [Serializable]
    [Flags]
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags", Justification = "this enum properly defines the encoding enum in a specified format.")]
    public enum Encoding { Text = 1, Binary = 2, Mtom = 3 }

    /// <summary>
    /// Use <see cref="TransferMode"/> to indicate the transfer mode of an endpoint.
    /// </summary>
    [Serializable]
    [Flags]
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags", Justification = "this enum properly defines the encoding enum in a specified format.")]
    public enum TransferMode { Buffered = 1, Streamed = 2 }
}
