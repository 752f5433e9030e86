namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// This interface defines methods which should be used for updating the progress bar progress
    /// </summary>
    public interface IPFXProgressBarManager
    {
        /// <summary>
        /// Update the progress bar value
        /// </summary>
        /// <param name="progress">Value for update</param>
        void UpdateProgress(double progress);
    }
}
