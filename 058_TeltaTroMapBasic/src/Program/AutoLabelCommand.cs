using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Optional parts stay null or false until the parser sees them, so the target can tell an
	/// absent clause from one set to off.
	/// </summary>
	public class  AutoLabelCommand : Statement {
		private Expression _windowId = null;
		private bool _selection = false;
		private Expression _layerId = null;
		private OnOffClause _overlap = null;
		private OnOffClause _duplicates = null;

		public  Expression WindowId {
			get { return _windowId; }
            set { _windowId = value; }
        }
		public bool Selection {
			get { return _selection; }
            set { _selection = value; }
        }
		public Expression LayerId {
			get { return _layerId; }
            set { _layerId = value; }
		}

		public OnOffClause Overlap {
			get { return _overlap; }
            set { _overlap = value; }
        }
		public OnOffClause Duplicates {
			get { return _duplicates; }
            set { _duplicates = value; }
        }

		public AutoLabelCommand() {}

		public override void  Gen( Target target ) {
			target.Gen( this );
		}
	}
}
