#region Using Directives
using System;
#endregion

namespace ElneRel.SmartDispo.BusinessObjects.Report
{
    /// <summary>
    /// Beschreibt die Art und Weise, wie Zeitangaben im Ergebnis dargestellt werden.
    /// </summary>
    public enum OperationTimeModes
    {
        /// <summary>
        /// Die Zeiten sollen tagesweise aufgeschlüsselt werden. Tage, an denen kein Ereignis stattgefunden hat, werden nicht berücksichtigt.
        /// </summary>
        Daily,

        /// <summary>
        /// Die Zeiten sollen monatsweise aufgeschlüsselt werden. Monate, an denen kein Ereignis stattgefunden hat, werden nicht berücksichtigt.
        /// </summary>
        Monthly,

        /// <summary>
        /// Alle Ereignisse sollen einzeln mit Zeitstempel aufgelistet werden.
        /// </summary>
        Timestamps,
    }

    /// <summary>
    /// Enthält Formatierungsanweisungen für das Ausgabeformat einer Berichtsspalte
    /// Alle Werte vom Typ Double mit F (=Fixed) als Präfix beziehen sich auf die Darstellung
    /// des Double-Wertes als Zeichenkette, bspw. F0 entspricht Ganzzahl.
    /// </summary>
    public enum ColumnFormatType
    {
        /// <summary>
        /// Zero is the default for an unset field, so a column without an explicit format falls
        /// back to NoFormat.
        /// </summary>
        NoFormat = 0,

        Boolean = 1,

        // Im Bereich 10-19 befindliche Werte beziehen sich auf den Datentyp Double
        // Die Definition der Typen beginnt bei 10, um Platz für weitere auf den Double-Typ
        // bezogene Formtate zu schaffen.

        // Die Titel der jeweiligen Formate sind so gewählt, dass man direkt erkennen kann welches
        // Format die Zahl hat.
        DoubleF0 = 10,
        /// <summary>
        /// The digit after F is the number of decimal places, so DoubleF2 renders 3.14159 as
        /// "3.14".
        /// </summary>
        DoubleF1 = 11,
        DoubleF2 = 12,
        DoubleF3 = 13,
        DoubleF4 = 14,
        DoubleF5 = 15,
        DoubleF6 = 16,
        /// <summary>
        /// Currency stays inside the 10-19 range because it also expects a Double value.
        /// </summary>
        Currency = 17,

        // Im Bereich 20-29 befinliche Werte beziehen sich auf den Datentyp DateTime
        DateTimeDate = 20,

        // Informationen bezüglich eines Nutzeraccounts (Zieldatentyp muss Double sein)
        UserID = 30,

        // Informationen bezüglich eines Fahrzeugs (Zieldatentyp muss Double sein)
        // -- Bezieht sich auf einen Verweis in der Assets-Tabelle
        AssetID = 31,

        // Informationen bezüglich eines Ortes in der Locations-Tabelle (Zieldatentyp muss Double sein)
        LocationID = 32,

        /// <summary>
        /// The values 30-36 identify referenced records rather than number layouts. Keep them clear
        /// of the Double and DateTime ranges.
        /// </summary>
        AssetTypeID = 33,

        // Bezieht sich auf einen Verweis auf id in der Tracking- bzw. Locations-Tabelle
        TrackerTimestampID = 34,

        // Bezieht sich auf eine Spalte mit Statusbits (TRUE = angeschaltet, FALSE = abgeschaltet,-1 = unbekannt)
        StateBits = 35,

        Relation = 36,
    }

    /// <summary>
    /// Enthält alle Datentypen, welche bei TLReport-Auswertungen unterstützt werden.
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// These implicit values start at 0, so String is the default. Reordering the members
        /// changes the numbers of any stored column types.
        /// </summary>
        String,
        Integer,
        Double,
        DateTime,
    }
}
