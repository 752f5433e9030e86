namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Checks one text box against the rule that ValidationHelper.SetValidation gave it (the NGDeploy
    /// dialogs validate a single box this way).
    /// </summary>
    public static class PFXTextBoxValidation
    {
        public static bool Validate(this PFXTextBox textBox)
        {
            return ValidationHelper.Validate(textBox);
        }
    }
}
