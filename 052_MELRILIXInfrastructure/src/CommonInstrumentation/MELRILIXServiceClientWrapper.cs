namespace MELRILIX.Infrastructure.CommonInstrumentation
{
    /// <summary>
    /// Instrumentation of the service client wrapper.
    /// </summary>
    public static class MELRILIXServiceClientWrapper
    {
        private const string CATEGORY = "General";

        /// <summary>Records, as a verbose log entry, that a retry run starts for the action.</summary>
        public static void TickRetryAction(string actionInfo)
        {
            MELRILIX.Infrastructure.PfxLogger.PfxLogger.LogVerbose(CATEGORY, "Retrying service action: " + (string.IsNullOrEmpty(actionInfo) ? "(unnamed)" : actionInfo));
        }
    }
}
