namespace ElneRel.SmartDispo.BusinessObjects
{
    /// <summary>
    /// The comments are in German. 0 means absolute and 1 means relative.
    /// </summary>
    public enum RelationType
    {
        /// <summary>
        /// Die aktuellen Intervalle sind fixiert (z.B. 01-2012, 02-2012 dennoch das Endedatum in der Vergangenheit)
        /// </summary>
        rtAbsolute = 0,
        /// <summary>
        /// Bei Bedarf der Wert entsprechend anpassen (z.B. von Wochenstart zu Wochenende)
        /// </summary>
        rtRelative = 1,
    }
}
