using System.Windows.Input;
using Aml.Editor.Util;
using forms = System.Windows.Forms;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// A question with yes, no and cancel; the answer can be stored as the setting SaveAnswerProperty
    /// ('Y' or 'N').
    /// </summary>
    public class MessageBoxViewModel : DialogViewModel
    {
        private RelayCommand<object> _yesCommand;
        private RelayCommand<object> _noCommand;

        public string MessageText { get; set; }

        /// <summary>
        /// The setting that stores the answer; none when null.
        /// </summary>
        public string SaveAnswerProperty { get; set; }

        public ICommand YesCommand => _yesCommand ??= new RelayCommand<object>(p => Answer('Y', forms.DialogResult.Yes), null);

        public ICommand NoCommand => _noCommand ??= new RelayCommand<object>(p => Answer('N', forms.DialogResult.No), null);

        private void Answer(char answer, forms.DialogResult result)
        {
            if (!string.IsNullOrEmpty(SaveAnswerProperty))
            {
                AMLConfig.Instance.SetPropertyValue(SaveAnswerProperty, answer);
            }

            IsClosed = true;
            Result = result;
        }
    }

    /// <summary>
    /// The zoom factor of the views, in percent.
    /// </summary>
    public class ZoomViewModel : DialogViewModel
    {
        private int _zoomFactor = 100;

        public int ZoomFactor
        {
            get => _zoomFactor;
            set => Set(ref _zoomFactor, value);
        }

        public ICommand OKCommand => OkCommand;

        public ICommand Cancel => CancelCommand;
    }
}
