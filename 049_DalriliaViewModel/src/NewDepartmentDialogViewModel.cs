/*
 * Asks for a new department's name, defaulting to a unique sibling name based on "New Department",
 * plus a gross profit percent flag. On OK both values go to the callback as a tuple, and
 * ResolveDialogResult unpacks such a result back into a name and a flag.
 */
using Dalrilia.Model;
using System;

namespace Dalrilia.ViewModel
{
    public class NewDepartmentDialogViewModel : RenameDialogViewModel
    {
        public override string EnglishName => "New Department";
        public override string DefaultValue => Node.GetUniqueSiblingName("New Department");

        private bool _showGrossProfitPercent;
        public virtual bool ShowGrossProfitPercent { get => _showGrossProfitPercent; set => _showGrossProfitPercent = value; }

        public NewDepartmentDialogViewModel(Node node, Action<Object> okAction = null, Action<Object> cancelAction = null)
            : base(node, okAction, cancelAction)
        {
        }
        protected override void OnClosingOk()
        {
            // Sends a tuple of the input and the flag instead of the plain string; nothing happens
            // when no OK action was given.
            if (OkAction != null)
                OkAction(Tuple.Create(UserInput, ShowGrossProfitPercent));
        }

        /// <summary>
        /// Accepts a Tuple&lt;object, bool&gt; or a plain string. The flag defaults to false, and a
        /// result of any other type gives a null name.
        /// </summary>
        internal static Tuple<string, bool> ResolveDialogResult(object result)
        {
            string s;
            bool b = false;
            if (result is Tuple<object, bool>)
            {
                s = (result as Tuple<object, bool>).Item1 as string;
                b = (result as Tuple<object, bool>).Item2;
            }
            else
            {
                s = result as string;
            }

            return Tuple.Create(s, b);
        }
    }
}
