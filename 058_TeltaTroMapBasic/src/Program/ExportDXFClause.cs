/*
 * Gathers DXF export options: an output format that starts as Undefined, optional decimal places,
 * version and transform, and a list of preserve clauses appended in order by AddPreserve. It
 * derives from Statement, so Gen overrides the statement dispatch.
 */
using System;
using System.Collections;
namespace TeltaTro.MapBasic.Program
{
	public class ExportDXFClause : Statement
	{
		private ArrayList _preserves = new ArrayList(2);
		private DXFExportFormat _dxfFormat = DXFExportFormat.Undefined;

        private Expression      _decimalPlaces;
        private Expression      _dxfVersion;
        private DXFTransformClause      _transform;

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public ArrayList Preserves
		{
			get {return _preserves;}
		}
		public DXFExportFormat Format
		{
			get {return _dxfFormat;}
			set {_dxfFormat = value;}
		}
		public Expression 	DecimalPlaces
		{
			get {return _decimalPlaces;}
			set {_decimalPlaces = value;}
		}
		
		public Expression 	Version
		{
			get {return _dxfVersion;}
			set {_dxfVersion = value;}
		}
		public DXFTransformClause	Transform
		{
			get {return _transform;}
			set {_transform = value;}
		}

		public ExportDXFClause(){}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

		public void AddPreserve(DXFPreserveClause preserve)
		{
			_preserves.Add(preserve);
		}
	}
}
