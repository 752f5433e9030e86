using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Represents a method to validate... could be for a UI value
    /// </summary>
    /// <param name="value">Value</param>
    public delegate bool ValidateCallBack(string value);
}
