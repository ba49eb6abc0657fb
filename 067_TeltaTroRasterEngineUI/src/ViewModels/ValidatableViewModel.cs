using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using TeltaTro.RasterEngine.UI.UIValidator;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Base class for ViewModels that require Data and Error checking validation.
    ///
    /// For each error type a pair of properties is added in the concrete ViewMode. The first is a simple string
    /// property that when set adds the error to the library. The second is a read only computed property
    /// of the concrete ViewModel that simply calls GetError on the library for it's matching error.
    ///
    /// This pair of properties are data bound to the View controls (via IDataErrorInfo) to manage automatic
    /// notifications of errors within the UI.
    /// </summary>
    public class ValidatableViewModel : NotifyPropertyBase, IDataErrorInfo
    {
        #region Fields
        /// <summary>
        /// Field used to provide access to Errors and GetError methods
        /// </summary>
        protected ValidationHelper validationHelper { get; set; }
        #endregion

        #region Events
        /// <summary>
        /// Event raised to signal request to close UI.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// Runs RequestClose handler(s)
        /// </summary>
        protected virtual void OnRequestClose()
        {
            // The handler is copied to a local so that a subscriber leaving between the null check
            // and the call cannot cause a null reference.
            EventHandler handler = RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event raised to signal request to display help for current help context.
        /// </summary>
        public event EventHandler<EventArgs<HelpTopic>> RequestHelp;

        [System.ComponentModel.Browsable(false)]
        public HelpTopic HelpTopic
        {
            get { return _helpTopic; }
            set { _helpTopic = value; }
        }

        protected HelpTopic _helpTopic = HelpTopic.Default;

        /// <summary>
        /// Runs RequestHelp handler(s)
        /// </summary>
        public void OnRequestHelp()
        {
            // The topic is read when the request is raised, so a change to HelpTopic after
            // subscribing still reaches the handlers.
            RequestHelp?.Invoke(this, new EventArgs<HelpTopic>(_helpTopic));
        }
        #endregion

        /// <summary>
        /// A more appropriate way to unhook an event associated with a previous dialog and
        /// re-hook it to one that is about to appear. For some reason unhooking the event
        /// in the "new" class doesn't work.
        /// </summary>
        /// <param name="dest"></param>
        public virtual void Handover(ValidatableViewModel dest)
        {
            // copy the contents of RequestClose and RequestHelp in case someone hooked onto them...
            if (RequestClose != null)
            {
                // Each subscriber is added to dest one at a time, so dest keeps any handlers it
                // already had and this instance keeps its own list too; nothing is unhooked here.
                foreach (EventHandler eh in RequestClose.GetInvocationList())
                {
                    dest.RequestClose += eh;
                }
            }
            if (RequestHelp != null)
            {
                // The cast relies on every RequestHelp subscriber having this exact delegate type,
                // which the event declaration enforces.
                foreach (EventHandler<EventArgs<HelpTopic>> eh in RequestHelp.GetInvocationList())
                {
                    dest.RequestHelp += eh;
                }
            }
        }

        #region Utility Functions
        protected Uri GetImagePathUri(string imageName)
        {
            // CodeBase is a file URI of the assembly, so the combined path stays URI-shaped and
            // can be built as absolute; images are expected in an Images folder beside the
            // assembly.
            return new Uri(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().CodeBase), @"Images\", imageName), UriKind.Absolute);
        }
        #endregion

        #region Constructors
        public ValidatableViewModel()
        {
            validationHelper = new ValidationHelper();
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// Gets the overall validation error from the Validation helper
        /// </summary>
        [Browsable(false)]
        public virtual string Error
        {
            get
            {
                return validationHelper.Error;
            }
        }

        /// <summary>
        /// WPF calls this indexer for each bound property through IDataErrorInfo; the result from
        /// GetError is what the View shows as that field's error.
        /// </summary>
        public virtual string this[string propertyName]
        {
            get
            {
                return validationHelper.GetError(propertyName);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Adds an error string to the Validation helper with a corresponding property name
        /// </summary>
        /// <param name="propertyName">Property name on which to add the validation error ( must match a corresponding property )</param>
        /// <param name="errorString">Validation error message</param>
        public void AddValidationError(string propertyName, string errorString)
        {
            // Removing first makes a second error for the same property replace the old message; a
            // plain Add on a key already present would throw.
            if (validationHelper.ValidationErrors.ContainsKey(propertyName))
            {
                validationHelper.ValidationErrors.Remove(propertyName);
            }

            // A null propertyName throws here, as Dictionary keys cannot be null.
            validationHelper.ValidationErrors.Add(propertyName, errorString);
        }

        /// <summary>
        /// Removes a validation error from the Validation helper class with a corresponding property name
        /// </summary>
        /// <param name="propertyName">PropertyName to remove from the list of validation errors</param>
        public void RemoveValidationError(string propertyName)
        {
            // Removing a property with no recorded error does nothing, so callers can clear errors
            // without checking first.
            if (validationHelper.ValidationErrors.ContainsKey(propertyName))
            {
                validationHelper.ValidationErrors.Remove(propertyName);
            }
        }
        #endregion
    }
}
