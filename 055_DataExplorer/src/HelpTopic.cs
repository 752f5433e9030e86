namespace DataExplorer
{
    /// <summary>Help topics that the code names; the help file's context id of the marker recalculation is not in the sources, so it opens the help at its start.</summary>
    public enum HelpTopic
    {
        MarkerRecalculation = 0,
    }
}
