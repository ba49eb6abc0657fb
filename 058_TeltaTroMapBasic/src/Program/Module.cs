/*
 * Represents one source module inside a ParseTree. Each module registers itself with that tree on
 * construction and builds its own symbol table over the tree's Globals. Callables live on the
 * shared ParseTree, so CallableList filters them by owning module on every read. SourcePath falls
 * back to "source.mb" when null is passed, and ObjectPath stays null unless the three-argument
 * constructor is used.
 */
using System;
using System.Text;
using System.Collections;

using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for Module.
	/// </summary>
	public class Module
	{
		private ParseTree		_parseTree;
		public ParseTree ParseTree { get { return _parseTree; } }

		private string			_objectPath;
		public string SourcePath { get { return _sourcePath; } set { _sourcePath = value; } }
		public string ObjectPath { get { return _objectPath; } }

		private SymbolTable		_symbols;
		public SymbolTable		Symbols { get { return _symbols; } }

		/// <summary>
		/// Builds a new array on each read, in ParseTree order; a module with no callables gets an
		/// empty array, not null.
		/// </summary>
		public Callable[] CallableList 
		{ 
			get 
			{ 
				ArrayList list = new ArrayList(); 
				foreach (Callable c in ParseTree.CallableList)
				  if (c.Module==this) list.Add(c);
				Callable[] calls = new Callable[list.Count];
				int i = 0;
				foreach (Callable c in list) calls[i++] = c;
				return calls;
			} 
		}
		
		private string _sourcePath = "source.mb";

		private int _order = 0;
		/// <summary>
		/// Base order number.
		/// </summary>
		public int Order { get { return _order; } set { _order = value; } }

		public Module(ParseTree app, string sourcePath)
		{
			_parseTree = app;
			_parseTree.Add(this);
			if (sourcePath != null) _sourcePath = sourcePath;
			_symbols = new SymbolTable("Module", ParseTree.Globals); 
		}

		public Module(ParseTree app, string sourcePath, string objectPath): this(app, sourcePath)
		{
			_objectPath = objectPath;
		}

		public void Gen(Target target) { target.Gen(this); }

		public override string ToString()
		{
			StringBuilder buf = new StringBuilder(string.Format("MapBasic Module: {0}" + Environment.NewLine, SourcePath));
			buf.Append("**** Header Info ****************************************" + Environment.NewLine);
			return buf.ToString();
		}

		/// <summary>
		/// Prints the module table first, then the table of each of this module's callables,
		/// skipping null tables.
		/// </summary>
		public void PrintSymbolTables()
		{
			if (Symbols != null) Symbols.Print();
			foreach (Callable c in CallableList)
			  if (c.Symbols!=null) c.Symbols.Print();
		}
	}
}
