namespace DataExplorer.Analysis.Constant
{
    /// <summary>
    /// Weighting filters.
    /// </summary>
    static class FilterTable
    {
    }
}
