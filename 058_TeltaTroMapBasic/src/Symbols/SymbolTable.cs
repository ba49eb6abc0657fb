/*
 * One scope of the symbol table, linked to its outer scope through next. Names are stored
 * upper-cased in a hashtable, which makes lookup case-insensitive. Add numbers each variable,
 * callable and user type within its own kind, and a removed variable's number is handed to the
 * next variable added. Lookups search this scope, then each outer scope in turn, and finally
 * InternalFct.Table. Sorted arrays of the entries are built lazily the first time they are read.
 */
using System;
using System.Collections;
using System.Text;

namespace TeltaTro.MapBasic.Symbols
{
	public class SymbolTable
	{
		private string name;			// table (scope) name
		private SymbolTable next;		// outer symbol table
		/// <summary>
		/// Keys are upper-cased names, so "Foo" and "FOO" collide.
		/// </summary>
		private Hashtable symbolsByName = new Hashtable(53);
		private int varCount = 0;
		private int callableCount = 0;
		private int udtCount = 0;
		/// <summary>
		/// These three arrays are filled by SortEntries on first access, indexed by each symbol's
		/// Order.
		/// </summary>
		private Variable[] varList;
		private Callable[] callableList;
		private UserType[] udtList;
		/// <summary>
		/// Cached sorted snapshot built the first time Entries is read.
		/// </summary>
		private ISymbol[] entries = null;
        /// <summary>
        /// Variables removed from this scope, queued so the next variable added reuses their Order
        /// slot.
        /// </summary>
        private Queue _removedVars = new Queue();

		public string Name
		{
			get { return name; }
		}

		public Variable[] VariableList
		{
			get 
			{
				if (varList == null)
				{
					SortEntries();
				}
				return varList;
			}
		}

		public Callable[] CallableList
		{
			get 
			{
				if (callableList == null)
				{
					SortEntries();
				}
				return callableList;
			}
		}

		public UserType[] UserTypeList
		{
			get 
			{
				if (udtList == null)
				{
					SortEntries();
				}
				return udtList;
			}
		}

		public int VariableCount
		{
			get { return varCount; }
		}

		public int CallableCount
		{
			get { return callableCount; }
		}

		public int UserTypeCount
		{
			get { return udtCount; }
		}

		public ISymbol[] Entries
		{
			get
			{
				// Array.Sort needs the symbols to be comparable. With no symbols nothing is
				// cached, and an empty array is returned each time.
				if (entries == null && symbolsByName != null && symbolsByName.Count > 0)
				{
					entries = new ISymbol[symbolsByName.Count];
					symbolsByName.Values.CopyTo(entries, 0);
					Array.Sort(entries);
				}
				if (entries == null)
				{
					return new ISymbol[0];
				}
				else
				{
					return entries;
				}
			}
		}

		public SymbolTable(string name, SymbolTable next)
		{
			this.name = name; this.next = next;
		}

		// Create sorted arrays of variables, callables and user defined types.
		// The entries of these arrays are the same as those in the overall hash table.
		private void SortEntries()
		{
			// Arrays are sized by the per-kind counters, and each symbol is stored at its Order.
			// Variables whose Order is -1 are not placed in varList.
			varList = new Variable[varCount];
			callableList = new Callable[callableCount];
			udtList = new UserType[udtCount];
			foreach (ISymbol sym in Entries)
			{
				if (sym is Variable && ((Variable)sym).Order != -1)
				{
					varList[sym.Order] = (Variable)sym;
				}
				else 
				{
					if (sym is UserType)
					{
						udtList[sym.Order] = sym as UserType;
					}
					else 
					{
						if (sym is Callable)
						{
							callableList[sym.Order] = sym as Callable;
						}
					}
				}
			}
		}

		public ISymbol Search(string name)
		{
			// Looks only in this scope; returns null when the name is absent.
			return (ISymbol)symbolsByName[name.ToUpper()];
		}

		public ISymbol SearchAll(string name)
		{
			return SearchAllUC(name.ToUpper());
		}

		/// <summary>
		/// Expects an already upper-cased name so the outer scopes and the internal function table
		/// can be searched without converting it again. The first match wins, so an inner name
		/// hides an outer one.
		/// </summary>
		protected ISymbol SearchAllUC(string name)
		{
            ISymbol sym = (ISymbol)symbolsByName[name];

			if (sym == null && next != null)
			{
				sym = next.SearchAllUC(name);
			}

			// search external symbols
			if (sym == null)
			{
                sym = InternalFct.Table.Search(name);
			}

			return sym;
		}

		public void Add(IParser parser, ISymbol sym)
		{
            // Null symbols and empty names are ignored silently.
            if (sym == null || sym.Name == "")
            {
                return;
            }
			string name = sym.Name.ToUpper();
			ISymbol existing = (ISymbol)symbolsByName[name];
			if (existing != null) 
			{
				// On a duplicate the existing symbol is kept; an error is reported only if a
				// parser is supplied.
				if (parser != null)
				{
					parser.SemErr(string.Format("The name {0} is already in use in the {1} scope.", sym.Name, this.name));
				}
			}
			else 
			{
				symbolsByName.Add(name, sym);

				if (sym is Variable)
                {
                    // Example: adding variables a, b and c gives them Orders 0, 1 and 2 and makes
                    // varCount 3. After b is removed, adding d dequeues b, so d gets Order 1 and
                    // varCount stays at 3.
                    if (_removedVars.Count > 0)
                    {
                        Variable removedVar = (Variable)_removedVars.Dequeue();
                        sym.Order = removedVar.Order;  
                    }
                    else
                    {
                        sym.Order = varCount++; 
                    }
                }
				else if (sym is Callable)
				{
					sym.Order = callableCount++;
				}
				else if (sym is UserType)
				{
					sym.Order = udtCount++;
				}
			}
		}

        public void Remove(ISymbol sym)
        {
            if (sym  == null || sym.Name == "")
            {
                return;
            }
            string name = sym.Name.ToUpper();
            ISymbol existing = (ISymbol)symbolsByName[name];
            // The comparison uses references, so a different symbol object with the same name
            // leaves the table unchanged.
            if (existing != null && sym == existing)
            {
                if (sym is Variable)
                {
                    // Only variables give back their slot; a removed callable or user type keeps
                    // its counter value.
                    _removedVars.Enqueue(sym);
                }
                symbolsByName.Remove(name);
            }
        }

		public void Print()
		{
			Console.WriteLine(ToString());
		}

		public void PrintAll()
		{
			// Recurses before printing, so the outermost scope prints first and this one last.
			if (next != null)
			{
				next.PrintAll();
			}
			Print();
		}

		public override string ToString()
		{
			StringBuilder buf = new StringBuilder("");

			buf.Append(String.Format(Environment.NewLine + "-- {0} SYMBOL TABLE --" + Environment.NewLine, name));
			if (symbolsByName.Count > 0)
			{
				string[] idents = new string[symbolsByName.Count];
				symbolsByName.Keys.CopyTo(idents, 0);
				// Keys are sorted, so the listing is in alphabetical order of the upper-cased
				// names.
				Array.Sort(idents);
				foreach (string ident in idents)
				{
					buf.Append(symbolsByName[ident].ToString());
					buf.Append(Environment.NewLine);
				}
			}
			else
			{
				buf.Append("  No Entries" + Environment.NewLine);
			}
			return buf.ToString();
		}
	}
}
