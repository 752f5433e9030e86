namespace Dalrilia.DataAccessLayer
{
    using System.Globalization;

    /// <summary>
    /// The labels shown in the client, in the user's language. Written from its callers alone: a
    /// label is looked up in the database's Label table for the culture, else the English text stays.
    /// </summary>
    public static partial class Localization
    {
        public static string GetLocalizedLabel(object label, string culture = null)
        {
            string english = label == null ? null : label.ToString();
            if (!DalriliaDb.IsValid || string.IsNullOrEmpty(english))
            {
                return english;
            }

            object text = DalriliaDb.Scalar("SELECT Text FROM Label WHERE English = @english AND Culture = @culture",
                "@english", english, "@culture", culture ?? CultureInfo.CurrentUICulture.Name);
            return text as string ?? english;
        }
    }
}
