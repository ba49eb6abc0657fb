/*
 * Models a coordinate-system clause: a clause kind, a projection flag, an ordered list of
 * parameter expressions, and optional affine, bounds, unit, table, window, type and datum parts.
 * Gen dispatches to the Target's CoordSysClause overload.
 */
using System;
using System.Collections;

using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Program
{
	public class CoordSysClause
	{
		CoordSysClauseType _clauseType;
		public CoordSysClauseType ClauseType {get {return _clauseType;} set{_clauseType = value;}}

		bool _projection;
		public bool Projection {get {return _projection;} set{_projection = value;}}

		/// <summary>
		/// AddParameter appends in call order, so the list keeps the order in which parameters were
		/// added. Setting Parameters replaces the list that AddParameter appends to.
		/// </summary>
		ArrayList _parameters;
		public ArrayList Parameters {get {return _parameters;} set{_parameters = value;}}

		AffineClause _affine;
		public AffineClause Affine {get {return _affine;} set{_affine = value;}}

		BoundsClause _bounds;
		public BoundsClause Bounds {get {return _bounds;} set{_bounds = value;}}

		Expression _unitname;
		public Expression Unitname {get {return _unitname;} set{_unitname = value;}}

		Expression _paperUnitName;
		public Expression PaperUnitName {get {return _paperUnitName;} set{_paperUnitName = value;}}

		Expression _tableName;
		public Expression TableName {get {return _tableName;} set{_tableName = value;}}

		Expression _windowID;
		public Expression WindowID {get {return _windowID;} set{_windowID = value;}}

		Expression _type;
		public Expression Type {get {return _type;} set{_type = value;}}

		Expression _datum;
		public Expression Datum {get {return _datum;} set{_datum = value;}}


		/// <summary>
		/// Starts as Undefined with an empty parameter list; _bounds, _windowID, _type and _datum
		/// are not assigned here and keep their null default.
		/// </summary>
		public CoordSysClause()
		{
			_clauseType = CoordSysClauseType.Undefined;
			_projection = false;
			_parameters = new ArrayList();
			_affine = null;
			_unitname = null;
			_paperUnitName = null;
			_tableName = null;
		}

		public void AddParameter(Expression expr)
		{
			_parameters.Add(expr);
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
