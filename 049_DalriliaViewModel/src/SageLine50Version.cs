namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Holds one installed version; Text is shown in lists and matched against the stored
    /// application version.
    /// </summary>
    public class SageLine50Version
    {
        public string Text { get; set; }

        public string Value { get; set; }

        #region Overriden Functions
        public override string ToString()
        {
            return Text;
        }
        #endregion
    }
}
