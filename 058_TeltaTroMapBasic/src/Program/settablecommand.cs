/*
 * Records the parts of a set-table statement as one node for a code-generating target. It holds a
 * table-name expression, ten optional on/off clauses and two plain flags. The constructor starts
 * every clause and the table name at null and both flags at false. Callers fill in only the parts
 * present, then call Gen, which hands the whole node to the target's matching overload. The target
 * then decides which parts to emit.
 */
namespace TeltaTro.MapBasic.Program
{
    using TeltaTro.MapBasic.Targets;

    public class SetTableCommand : Statement
    {
        /// <summary>
        /// Each OnOffClause field stays null until a setter assigns it, so null here means no
        /// clause was recorded for that option.
        /// </summary>
        private OnOffClause _fastEdit;
        private Expression _tableName;
        private OnOffClause _undo;
        /// <summary>
        /// Unlike most options here, read-only is a plain bool rather than an OnOffClause, so it
        /// carries only present-or-not and no on/off value of its own.
        /// </summary>
        private bool _readOnly;
        private OnOffClause _seamless;
        /// <summary>
        /// Kept separately from _seamless as a bare flag; it starts false and is independent of
        /// whether a Seamless clause was set.
        /// </summary>
        private bool _seamlessPreserve;
        /// <summary>
        /// The six user-action clauses below share the same pattern: each is null until assigned,
        /// and each is read and written only through its own property.
        /// </summary>
        private OnOffClause _userMap;
        private OnOffClause _userBrowse;
        private OnOffClause _userClose;
        private OnOffClause _userEdit;
        private OnOffClause _userRemoveMap;
        private OnOffClause _userDisplayMap;

        public OnOffClause FastEdit
        {
            get
            {
                return _fastEdit;
            }

            set
            {
                _fastEdit = value;
            }
        }

        public Expression TableName
        {
            get
            {
                return _tableName;
            }

            set
            {
                _tableName = value;
            }
        }

        public OnOffClause Undo
        {
            get
            {
                return _undo;
            }

            set
            {
                _undo = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }

            set
            {
                _readOnly = value;
            }
        }

        public OnOffClause Seamless
        {
            get
            {
                return _seamless;
            }

            set
            {
                _seamless = value;
            }
        }

        public bool SeamlessPreserve
        {
            get
            {
                return _seamlessPreserve;
            }

            set
            {
                _seamlessPreserve = value;
            }
        }

        public OnOffClause UserMap
        {
            get
            {
                return _userMap;
            }

            set
            {
                _userMap = value;
            }
        }

        public OnOffClause UserBrowse
        {
            get
            {
                return _userBrowse;
            }

            set
            {
                _userBrowse = value;
            }
        }

        public OnOffClause UserClose
        {
            get
            {
                return _userClose;
            }

            set
            {
                _userClose = value;
            }
        }

        public OnOffClause UserEdit
        {
            get
            {
                return _userEdit;
            }

            set
            {
                _userEdit = value;
            }
        }

        public OnOffClause UserRemoveMap
        {
            get
            {
                return _userRemoveMap;
            }

            set
            {
                _userRemoveMap = value;
            }
        }

        public OnOffClause UserDisplayMap
        {
            get
            {
                return _userDisplayMap;
            }

            set
            {
                _userDisplayMap = value;
            }
        }

        /// <summary>
        /// Explicit defaults, the same as the field defaults C# would give: null for every
        /// reference and false for both bools.
        /// </summary>
        public SetTableCommand()
        {
            _tableName = null;
            _fastEdit = null;
            _undo = null;
            _readOnly = false;
            _seamless = null;
            _seamlessPreserve = false;

            _userMap = null;
            _userBrowse = null;
            _userClose = null;
            _userEdit = null;
            _userRemoveMap = null;
            _userDisplayMap = null;
        }

        /// <summary>
        /// Binds to the target's SetTableCommand overload, so each target keeps its own emitting
        /// logic and this node only carries data.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
