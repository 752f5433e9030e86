namespace RallaVel.Oem
{
    /// <summary>
    /// The brand's file filters (panel .fpcf, history .fphf, detector status .fpsf) and toolbar and
    /// header images. The images did not ship with the code: their paths name no file, so nothing is drawn.
    /// </summary>
    internal static class OemResources
    {
        internal const string PanelFileFilter = "Panel Configuration Files (*.fpcf)|*.fpcf|All Files (*.*)|*.*";
        internal const string HistoryFileFilter = "Panel History Files (*.fphf)|*.fphf|All Files (*.*)|*.*";
        internal const string StatusFileFilter = "Detector Status Files (*.fpsf)|*.fpsf|All Files (*.*)|*.*";
        internal const string AnyFileFilter = "Panel Files (*.fpcf;*.fphf;*.fpsf)|*.fpcf;*.fphf;*.fpsf|Text Files (*.txt;*.csv)|*.txt;*.csv|All Files (*.*)|*.*";
        internal const string DownloadFile = null;
        internal const string UploadFile = null;
        internal const string ItemHeaderFile = null;
    }
}
