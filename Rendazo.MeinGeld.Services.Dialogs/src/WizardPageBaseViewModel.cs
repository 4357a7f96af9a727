/*
 * Base for a wizard page's view model. ValidatePage clears earlier errors and then runs the
 * subclass's ValidatePageIntern, which records messages through AddValidationError. InitPage runs
 * InitPageIntern and then stores the result of GetHelp in HelpObject.
 */
using System.Collections.Generic;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    public class WizardPageBaseViewModel : NotifyPropertyChanged
    {
        public WizardPageBaseViewModel()
        {
            ValidationList = new List<string>();
        }

        /// <summary>
        /// The result is whatever ValidatePageIntern returns, while IsValid separately reports
        /// whether any messages were recorded.
        /// </summary>
        public bool ValidatePage()
        {
            this.CleaValidationList();

            return this.ValidatePageIntern();
        }

        protected virtual bool ValidatePageIntern()
        {
            return true;
        }

        public void InitPage()
        {
            this.InitPageIntern();
            // Help is fetched after the page-specific setup, so GetHelp can use the state that
            // InitPageIntern set up.
            HelpObject = this.GetHelp();
        }

        protected virtual void InitPageIntern ()
        {
        }

        protected virtual object GetHelp()
        {
            return null;
        }

        public virtual void HandleMoveNext()
        {
        }

        public virtual void SetFocus()
        {
        }

        public object HelpObject { get; set; }

        public IList<string> ValidationList { get; set; }

        /// <summary>
        /// True only while no validation messages are recorded.
        /// </summary>
        public bool IsValid => ValidationList.Count == 0;

        protected void AddValidationError(string message)
        {
            ValidationList.Add(message);
        }

        protected void CleaValidationList()
        {
            ValidationList.Clear();
        }
    }
}
