namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Delegate to validate Date.
    /// </summary>
    /// <returns>boolean value</returns>
    /// <param name="text">Date value.</param>
    /// <param name="nullValueText">nullValueText.</param>
    public delegate bool DatePickerValidateCallBack(string text, string nullValueText);
}
