using System.Runtime.Serialization;
using System;
namespace ElneRel.SmartDispo.BusinessObjects.Import
{
/// <summary>
    /// Dokumenteninformationen 
    /// </summary>
    [DataContract]    
    public class ImportDocument
    {
/// <summary>
/// key  /// </summary>
[DataMember]
public string Key{get;set;}

/// <summary>
/// Dateiname
/// </summary>
[DataMember]
public string Filename{get;set;}

/// <summary>
/// ErstellDatum
/// </summary>
[DataMember]
public DateTime CreateTime{get;set;}

/// <summary>
/// Letzter Schreibzugriff
/// </summary>
[DataMember]
public DateTime LastWriteTime{get;set;}

/// <summary>
/// Dateilänge
/// </summary>
[DataMember]
public long FileLength{get;set;}

        /// <summary>
        /// Dokumentenkategorie
        /// </summary>
        [DataMember]
        public string DocumentType { get; set; }

}

}
