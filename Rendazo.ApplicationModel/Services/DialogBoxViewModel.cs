using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Rendazo.ApplicationModel.Services
{
    /// <summary>
    /// A question with several answers, shown by <see cref="IPopupService.ShowDialogBox"/>
    /// (view <see cref="Controls.DialogBoxView"/>).
    /// </summary>
    public class DialogBoxViewModel
    {
        /// <summary>
        /// Window title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The question, in large letters.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Explanation below the question.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Picture beside the question.
        /// </summary>
        public ImageSource HeaderIcon { get; set; }

        /// <summary>
        /// The answers, one button each.
        /// </summary>
        public DialogBoxOptionCollection Options { get; } = new DialogBoxOptionCollection();

        /// <summary>
        /// The answer the user chose; null until then.
        /// </summary>
        public DialogBoxOption SelectedOption { get; set; }
    }

    /// <summary>
    /// One answer of a <see cref="DialogBoxViewModel"/>.
    /// </summary>
    public class DialogBoxOption
    {
        public DialogBoxOption(object key, string header, string description)
        {
            Key = key;
            Header = header;
            Description = description;
        }

        /// <summary>
        /// What the caller gets back to tell the answers apart.
        /// </summary>
        public object Key { get; }

        /// <summary>
        /// Text of the answer.
        /// </summary>
        public string Header { get; }

        /// <summary>
        /// Explanation of the answer.
        /// </summary>
        public string Description { get; }
    }

    /// <summary>
    /// The answers of a <see cref="DialogBoxViewModel"/>.
    /// </summary>
    public class DialogBoxOptionCollection : ObservableCollection<DialogBoxOption>
    {
        /// <summary>
        /// Adds an answer.
        /// </summary>
        public void Add(object key, string header, string description)
        {
            Add(new DialogBoxOption(key, header, description));
        }
    }
}
