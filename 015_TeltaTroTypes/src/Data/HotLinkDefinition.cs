/*
 * Wraps one hotlink definition from the dialog model behind IHotLinkDefinition, reading and
 * writing its nullable value wrappers. Getters fall back to false, LABEL or an empty string when a
 * wrapper is missing. Setters write only when the wrapper exists and the value differs, and
 * otherwise do nothing. Id is the model's zero-based Index plus one. Dispose clears the model
 * reference once, so the wrapper must not be used after disposal.
 */
using System;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    internal class HotLinkDefinition : CrossAppDomainObject, IHotLinkDefinition
    {
        [NonSerialized]
        private HotlinkDefinition _hotlinkDefinition;
        private bool _disposed = false;

        /// <summary>
        /// Keeps the given model object itself, so every setter writes straight into it.
        /// </summary>
        public HotLinkDefinition(HotlinkDefinition hotlinkDefinition)
        {
            _hotlinkDefinition = hotlinkDefinition;
        }

        public bool Relative
        {
            get { return _hotlinkDefinition.Relative != null && _hotlinkDefinition.Relative.Value; }
            set
            {
                if ((_hotlinkDefinition.Relative != null) && (_hotlinkDefinition.Relative != null) && (_hotlinkDefinition.Relative.Value != value))
                {
                    _hotlinkDefinition.Relative.Value = value;
                }
            }
        }

        public bool Enabled
        {
            get { return _hotlinkDefinition.Enabled != null && _hotlinkDefinition.Enabled.Value; }
            set
            {
                if ((_hotlinkDefinition.Enabled != null) && (_hotlinkDefinition.Enabled != null) && (_hotlinkDefinition.Enabled.Value != value))
                {
                    _hotlinkDefinition.Enabled.Value = value;
                }
            }
        }

        public HotlinkMode Mode
        {
            get { return _hotlinkDefinition.Mode != null ? _hotlinkDefinition.Mode.Value : HotlinkMode.LABEL; }
            set
            {
                if ((_hotlinkDefinition.Mode != null) && (_hotlinkDefinition.Mode != null) && (_hotlinkDefinition.Mode.Value != value))
                {
                    _hotlinkDefinition.Mode.Value = value;
                }
            }
        }

        public string Expression
        {
            // A missing expression reads as an empty string rather than null; Alias below does the
            // same.
            get { return _hotlinkDefinition.Expression != null ? _hotlinkDefinition.Expression.Value : ""; }
            set
            {
                if ((_hotlinkDefinition.Expression != null) && (_hotlinkDefinition.Expression != null) && (_hotlinkDefinition.Expression.Value != value))
                {
                    _hotlinkDefinition.Expression.Value = value;
                }
            }
        }

        public string Alias
        {
            get { return _hotlinkDefinition.Alias != null ? _hotlinkDefinition.Alias.Value : ""; }
            set
            {
                if ((_hotlinkDefinition.Alias != null) && (_hotlinkDefinition.Alias != null) && (_hotlinkDefinition.Alias.Value != value))
                {
                    _hotlinkDefinition.Alias.Value = value;
                }
            }
        }

        public Int32 Id
        {
            // E.g. Index 0 gives Id 1. HotLinkDefinitions sends this one-based Id to RemoveHotlink
            // and matches its wrapper cache on it.
            get { return _hotlinkDefinition.Index + 1; }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the first call clears the reference, and the finally block marks disposal and
            // calls the base even if clearing throws.
            if (_disposed) { return; }

            try
            {
                if (disposing)
                {
                    _hotlinkDefinition = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
