using System;
using System.Collections;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/*
	*	Defines the Block class
	*/
	public class  Block : Statement {
		private ArrayList  statements = new ArrayList();

		/// <summary>
		/// Empty block.
		/// </summary>
		public Block() {}
		// Constructors
		public Block( Block  block ) {
			statements = block.statements;
		}

		public int StatementCount {
			get {
				return  statements.Count;
			}
		}
		/// <summary>
		/// Returns a copy; changing the array does not change the block.
		/// </summary>
		public Statement[] Statements {
			get {
				Statement[] result = new Statement[statements.Count];
				statements.CopyTo( result, 0 );
				return  result;
			}
		}
		// Operations

		public override void Gen( Target  target ) {
			target.Gen( this );
		}
		/// <summary>
		/// Null statements are dropped; otherwise the last statement's Next is linked to the new
		/// one so the chain follows list order.
		/// </summary>
		public void  Add( Statement  statement ) {
			if( statement != null ) {
				if( statements.Count > 0 ) {
					((Statement)statements[statements.Count - 1]).Next = statement;
				}

				statements.Add( statement );
			}
		}
		/// <summary>
		/// Inserts the marker just before where; if where is first there is no predecessor to
		/// relink.
		/// </summary>
		public void  Add( LabelMarker  marker, Statement  where ) {
			int  index = statements.IndexOf( where );
			if( index > 0 ) {
				((Statement)statements[index - 1]).Next = marker;
			}

			marker.Next = where;
			statements.Insert( index, marker );
		}
	}
}
