namespace TeltaTro.Routing
{
	/// <summary> 
    /// IsoChroneRequest type provides all of the parameters
    /// required by routing to process an Iso Chrone request.
	/// </summary> 
	public class IsoChroneRequest
	{
        private TeltaTro.Routing.IsogramPreferences _isogramPreferences;
        private TeltaTro.Routing.IsoChronePreferences _isoChronePreferences;
        private TeltaTro.Routing.IsoChroneDefinitionList _definitions;

        /// <summary>
        /// Constructor
        /// </summary>
        public IsoChroneRequest()
            :this (null)
        {
        }

        /// <summary>
        /// Constructor with given definition list
        /// </summary>
        /// <param name="definitions"></param> - Iso Chrone definition list
        public IsoChroneRequest(TeltaTro.Routing.IsoChroneDefinitionList definitions)
        {
            this._definitions = definitions;
            // A null argument is replaced by an empty list, so Definitions is never null after
            // construction, though the setter can still make it null.
            if (this._definitions == null)
                this._definitions = new IsoChroneDefinitionList();

            // Route reads and toggles IsogramPreferences directly, so it must not be null when a
            // request is sent.
            this._isogramPreferences = new TeltaTro.Routing.IsogramPreferences();
            this._isoChronePreferences = new TeltaTro.Routing.IsoChronePreferences(); 
        }

        /// <summary>
        /// Gets/Sets Isogram preferences
        /// </summary>
        public TeltaTro.Routing.IsogramPreferences IsogramPreferences
        {
            set
            {
                this._isogramPreferences = value;
            }
            get
            {
                return this._isogramPreferences;
            }
        }

        /// <summary>
        /// Gets/Sets Iso Chrone preferences
        /// </summary>
        public TeltaTro.Routing.IsoChronePreferences IsoChronePreferences
        {
            set
            {
                this._isoChronePreferences = value;
            }
            get
            {
                return this._isoChronePreferences;
            }
        }

        /// <summary>
        /// Gets/Sets Iso Chrone definitions
        /// </summary>
        public TeltaTro.Routing.IsoChroneDefinitionList Definitions
        {
            set
            {
                this._definitions = value;
            }
            get
            {
                return this._definitions;
            }
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>IsoChroneRequest as a string</returns>
        public override string ToString()
        {
            return "";
        }
	}
}
