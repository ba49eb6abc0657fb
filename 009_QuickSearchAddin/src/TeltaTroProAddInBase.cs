using System;
using System.Collections.Generic;
using TeltaTro.Events;
using TeltaTro.Types;

namespace QuickSearchAddin
{
    /// <summary>
    /// The base of this add-in: keeps the host, the add-in's own application and the host's events
    /// that Initialize is given.
    /// </summary>
    public class TeltaTroProAddInBase : ITeltaTroProAddIn
    {
        /// <summary>
        /// The host the add-in is loaded in.
        /// </summary>
        public static ITeltaTroPro TeltaTroApplication { get; private set; }

        /// <summary>
        /// The host's events.
        /// </summary>
        public static ITeltaTroEvents TeltaTroEvents { get; private set; }

        /// <summary>
        /// The add-in's own application in the host.
        /// </summary>
        public IMapBasicApplication ThisApplication { get; set; }

        public virtual void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            // Lets pack URIs of icons be parsed when the host has not registered the scheme.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }
            TeltaTroApplication = teltaTroApplication;
            ThisApplication = teltaTroApplication.GetMapBasicApplication(mbxname);
            TeltaTroEvents = global::TeltaTro.Events.TeltaTroEvents.InitializeEvents(teltaTroApplication, ThisApplication);
        }

        public virtual void Unload()
        {
        }

        /// <summary>
        /// The URI of a path, or null where the text is no URI.
        /// </summary>
        public static Uri PathToUri(string uri)
        {
            try
            {
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
