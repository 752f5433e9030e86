/*
 * Contract for an autocomplete source: it returns items matching typed text and gives each item's
 * display string.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Controls
{
    public interface IAutoCompleteDataProvider<T>
    {
        IEnumerable<T> GetItems(string textPattern);

        string GetDisplayText(T item);
    }
}
