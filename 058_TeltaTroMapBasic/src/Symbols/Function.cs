/*
 * Base for callable functions. It holds the return type, which defaults to AnyType.Ref, and a
 * local variable named after the function. ReturnVariable returns that variable for a
 * case-insensitive match of the function's own name. ToString dumps the signature, parameters and
 * labels, and subclasses supply NewCallFunction.
 */
using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	public abstract class Function : Callable
	{
		private DataType type = AnyType.Ref;
		private Variable lhs;

		public DataType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public Variable LHS
		{
			get
			{
				// Created on first read and then cached. Its Type is copied only at that moment,
				// so a later change to Type does not update an existing LHS. With a null Type, no
				// variable is created and null is returned.
				if (lhs == null && Type != null)
				{
					lhs = new LocalVar(Name);
					lhs.Order = -1;
					lhs.Type = Type;
				}
				return lhs;
			}
		}

		public Function(string name) : base(name)
		{
		}

		public Function(string name, DataType type) : base(name)
		{
			Type = type;
			lhs = new LocalVar(Name);
			lhs.Order = -1;
			lhs.Type = Type;
		}
		public Function(Module module, string name) : base(module, name)
		{
		}

		/// <summary>
		/// Unlike the name-and-type constructor, this one does not create LHS up front; it is built
		/// on first access.
		/// </summary>
		public Function(Module module, string name, DataType type) : base(module, name)
		{
			this.type = type;
		}
		
		public override Variable ReturnVariable(string id)
		{
			// Upper-casing both sides makes the match case-insensitive: "calc" against a function
			// named "Calc" returns LHS, and any other id returns null.
			if (id.ToUpper() == Name.ToUpper())
			{
				return LHS;
			}
			return null;
		}

		public override string ToString()
		{
			System.Text.StringBuilder strBuild = new System.Text.StringBuilder("FUNCTION " + Name);
			System.Text.StringBuilder paramList = new System.Text.StringBuilder("");

			Parameter p = FirstParameter;
			if (p != null)
			{
				paramList.Append(p.Name);
				p = (Parameter)p.Next;
				for (; p != null; p = (Parameter)p.Next)
				{
					paramList.Append(", " + p.Name);
				}
			}
			// Produces text such as "F: Area(w, h) Float", then each parameter's text on its own
			// line, then the label keys appended with no separator.
			strBuild = new System.Text.StringBuilder(string.Format("F: {0}({1}) {2}", Name, paramList, Type.Name));
			p = FirstParameter;
			for (; p != null; p = (Parameter)p.Next)
			{
				strBuild.AppendFormat("{0}{1}", Environment.NewLine, p.ToString());
			}
			foreach (System.Collections.DictionaryEntry entry in labels)
			{
				strBuild.Append(entry.Key);
			}
			return strBuild.ToString();
		}

		public abstract CallFunction NewCallFunction();


	}
}
