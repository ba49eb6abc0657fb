using System;
using System.Collections;

using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Symbols {
	/*
	*	The Callable class represents any structure that can be called, including
	*  the definitions of Sub Procedures and Function Defintions
	*/
	public abstract class  Callable : ISymbol, IComparable {
		// Private Data Members

		private int  _tempVarId = 1;

		private Module  module;
		private string  name;
		private int  order;
		private short  parameterCount = 0;
		private Parameter  firstParameter;
		private Parameter  lastParameter;
		/// <summary>
		/// Made on first use of Symbols and chained to the module's table, so the module must be
		/// set before that.
		/// </summary>
		private SymbolTable  locals; // Initialized by Symbols, if used

		private Block  block = new Block();
		/// <summary>
		/// Keys are upper-cased names, so label lookup ignores case.
		/// </summary>
		protected Hashtable  labels = new Hashtable(); // Holds the labels defined in this function mapped by label name.
		private bool  isDefined = false;

		//
		//	Public Properties
		//

		public string  Name {
			get { return  name; }
		}

		public int  Order {
			get { return  order; }
			set { order = value; }
		}

		public Block Block {
			get { return  block; }
		}

		public Parameter FirstParameter {
			get { return  firstParameter; }
		}

		public Parameter LastParameter {
			get { return  lastParameter; }
		}

		/// <summary>
		/// Needs module; a Callable built with the name-only constructor throws here.
		/// </summary>
		public SymbolTable Symbols {
			get {
				if( locals == null )
					locals = new SymbolTable( Name, module.Symbols );
				return  locals;
			}
		}

		public bool IsDefined {
			get { return  isDefined; }
			set { isDefined = value; }
		}

		public Module Module {
			get { return  module; }
		}

		public short ParameterCount {
			get { return  parameterCount; }
		}

		public virtual bool IsInternal {
			get { return  false; }
    }

		// Constructors
		public Callable( string  name ) {
			this.name = name;

			firstParameter = null;
			lastParameter = null;
		}

		public Callable( Module  module, string  name ) {
			this.name = name;
			this.module = module;
		}
        
		/// <summary>
		/// Orders by name with the culture-aware, case-sensitive string comparison.
		/// </summary>
		public int  CompareTo( Object  obj ) {
			string  otherName = ((ISymbol) obj).Name;
			return  name.CompareTo( otherName );
		}

		// Operations
		public virtual Variable ReturnVariable( string  id ) {
			return null;
		}

		private Label AddLabel( string  name ) {
			Label  result = new Label( name );
			// Hashtable.Add throws on a repeated key; callers look the name up first.
			labels.Add( name.ToUpper(), result );
			return  result;
		}
		private Label GetLabel( string  name ) {
			return  (Label) labels[name.ToUpper()];
		}
		/// <summary>
		/// Walks the chain of parameters with a case-insensitive match; null when none.
		/// </summary>
		public Parameter GetParameter( string  name ) {
			string  uName = name.ToUpper();
			for( Parameter param = firstParameter; param != null; param = (Parameter)param.Next ) {
				if( param.Name.ToUpper() == uName )
					return  param;
			}

			return  null;
		}
		/// <summary>
		/// Appends at the end of the chain so parameters stay in declaration order; no duplicate
		/// check.
		/// </summary>
		public void NewParameter( string  name, TeltaTro.MapBasic.Symbols.DataType  type, bool  byVal, bool  isAnArray ) {
			Parameter  param = new Parameter( name, type, byVal, isAnArray );
			++parameterCount;
			if( firstParameter == null ) {
				firstParameter = param;
				lastParameter = param;
			} else {
				lastParameter.Next = param;
				lastParameter = param;
			}
		}
		/// <summary>
		/// Reports a duplicate name and then returns without adding a parameter.
		/// </summary>
		public void AddParameter( IParser  parser, string  name, TeltaTro.MapBasic.Symbols.DataType  type, bool  byVal, bool  isAnArray ) {
			Parameter  param = GetParameter( name );
			if( param != null ) {
				parser.SemErr( string.Format( "The name \"{0}\" has been used for a previous parameter.", name ) );
				return;
			}

			NewParameter( name, type, byVal, isAnArray );
		}

		/// <summary>
		/// Goes into the symbol table instead of the parameter chain, but still raises the count.
		/// On a name clash it reports and returns the symbol cast to Parameter, which throws if the
		/// symbol is some other kind.
		/// </summary>
		public Parameter UndeclaredParameter( IParser  parser, string  name, TeltaTro.MapBasic.Symbols.DataType  type, bool  byVal, bool  isAnArray ) {
			ISymbol  symbol = Symbols.Search( name );
			if( symbol != null ) {
				parser.SemErr( string.Format( "The name \"{0}\" has been used for a previous actual parameter.", name ) );
				return  (Parameter)symbol;
			}

			Parameter  param = new Parameter( name, type, byVal, isAnArray );
			++parameterCount;
			Symbols.Add( parser, param );
			return  param;
		}

		/// <summary>
		/// A jump can come before the label; a label with no marker yet is made and filled in
		/// later.
		/// </summary>
		public Label  GoTo( string  name, Statement  source ) {
			Label  label = GetLabel( name );

			if( label == null ) {
				label = AddLabel( name );
			}
			label.Source( source );
			return  label;
		}
		/// <summary>
		/// A second declaration of the same label is ignored silently. The marker goes at the end
		/// of the block.
		/// </summary>
		public void  Label( string  name ) {
			Label  label;

			label = GetLabel( name );
			if( label != null ) {
				if( label.Marker != null )       // check for duplicate label declaration
					return;
				label.Marker = new LabelMarker( label );
				block.Add( label.Marker );
			} else {
				label = AddLabel( name );
				label.Marker = new LabelMarker( label );
				block.Add( label.Marker );
			}
		}
		/// <summary>
		/// As above, but the marker is placed just before where.
		/// </summary>
		public void  Label( string  name, Statement  where ) {
			Label  label;

			label = GetLabel( name );
			if( label != null ) {
				if( label.Marker != null )       // check for duplicate label declaration
					return;
				label.Marker = new LabelMarker( label );
				block.Add( label.Marker, where );
			} else {
				label = AddLabel( name );
				label.Marker = new LabelMarker( label );
				block.Add( label.Marker, where );
			}
		}

		public void  BeginDefinition() {
			isDefined = true;
		}
		public abstract void Gen( Target target );

		// INTERNAL HELPER

		public TeltaTro.MapBasic.Program.VariableRef  NewInternalVariable( TeltaTro.MapBasic.Symbols.DataType  type ) {
			const string  prefix = "__MapBasic__";
			int  id = _tempVarId;
			string  name = prefix + id.ToString("D6");
			Variable  variable = new LocalVar( name );
			variable.Type = type;
			Symbols.Add( null, variable );
			_tempVarId = id + 1;
			return  variable.NewReference();
		}
	}
}
