/*
 * Holds the host application, its MapBasic instance for this add-in and the event object that a
 * derived add-in uses. Initialize fills all three, Unload does nothing, and overrides call these
 * base versions.
 */
using System;
using TeltaTro.Events;
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    public class AdvancedPackTableBase : IAdvancedPackTable
    {
        protected ITeltaTroPro TeltaTroApplication;
        protected ITeltaTroEvents TeltaTroEvent;

        #region Implementation of IAdvancedPackTable

        public IMapBasicApplication CurrentInstance { get; set; }

        public virtual void Initialize(ITeltaTroPro app, string addInName)
        {
            TeltaTroApplication = app;
            // The event object below is built from this instance, so this lookup must come first.
            CurrentInstance = TeltaTroApplication.GetMapBasicApplication(addInName);
            //Required for URI which is utilized in pack directories
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            TeltaTroEvent = TeltaTroEvents.InitializeEvents(app, CurrentInstance);
        }

        public virtual void Unload()
        {
        }
        #endregion
    }
}
