namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Different text boxes available
    /// </summary>
    public enum TextBoxTypes
    {
        /// <summary>
        /// A text box
        /// </summary>
        Text = 0,

        /// <summary>
        /// A currency amount box
        /// </summary>
        Currency = 1,

        /// <summary>
        /// A decimal amount only
        /// </summary>
        Number = 2,

        /// <summary>
        /// A rate amount
        /// </summary>
        Rate = 3
    }
}
