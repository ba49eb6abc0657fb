using System;
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// ImportDXFClause
	/// </summary>
	public class ImportDXFClause
	{
		/// <summary>
		/// Null when no warnings option was given.
		/// </summary>
		private OnOffClause _warnings;
		/// <summary>
		/// Preserve clauses for the whole import, as opposed to those on single layers; the setter
		/// may replace the list, even with null.
		/// </summary>
		private ArrayList _preserves = new ArrayList(2);
		private CoordSysClause _coordSys;
		private bool _autoflip;
		private DXFTransformClause _transform;
		/// <summary>
		/// The three read flags start as false; choosing among them is left to the target.
		/// </summary>
		private bool _readIntegerAsDecimal = false;
		private bool _readFloatAsDecimal = false;
		private bool _readWithFloat = false;
		private bool _storeHandles = false;
		private bool _storeElevation = false;
		private bool _storeVisibleOnly = false;
		/// <summary>
		/// Per-layer clauses kept in the order of AddDXFLayer.
		/// </summary>
		private ArrayList _layers = new ArrayList();

		/// <summary>
		/// Warnings clause.
		/// </summary>
		public OnOffClause Warnings{get{return _warnings;}set{_warnings=value;}}
		/// <summary>
		/// Array of preserve clauses.
		/// </summary>
		public ArrayList Preserves{get{return _preserves;}set{_preserves=value;}}
		/// <summary>
		/// Coord system clause.
		/// </summary>
		public CoordSysClause CoordSys{get{return _coordSys;}set{_coordSys=value;}}
		/// <summary>
		/// Autoflip flag.
		/// </summary>
		public bool Autoflip{get{return _autoflip;}set{_autoflip=value;}}
		/// <summary>
		/// Matrix transform clause.
		/// </summary>
		public DXFTransformClause Transform{get{return _transform;}set{_transform=value;}}
		/// <summary>
		/// Convert Integer to Decimal flag.
		/// </summary>
		public bool ReadIntegerAsDecimal{get{return _readIntegerAsDecimal;}set{_readIntegerAsDecimal=value;}}
		/// <summary>
		/// Convert Float to Decimal flag.
		/// </summary>
		public bool ReadFloatAsDecimal{get{return _readFloatAsDecimal;}set{_readFloatAsDecimal=value;}}
		/// <summary>
		/// Don't convert Integer/Float to Decimal flag.
		/// </summary>
		public bool ReadWithFloat{get{return _readWithFloat;}set{_readWithFloat=value;}}
		/// <summary>
		/// Store Objects handles flag.
		/// </summary>
		public bool StoreHandles{get{return _storeHandles;}set{_storeHandles=value;}}
		/// <summary>
		/// Store Elevetation flag.
		/// </summary>
		public bool StoreElevation{get{return _storeElevation;}set{_storeElevation=value;}}
		/// <summary>
		/// Create only visible symbols flag.
		/// </summary>
		public bool StoreVisibleOnly{get{return _storeVisibleOnly;}set{_storeVisibleOnly=value;}}
		/// <summary>
		/// Array of DXF Layer clauses.
		/// </summary>
		public ArrayList Layers {get{return _layers;}}

		/// <summary>
		/// Create a new ImportDXFClause.
		/// </summary>
		public ImportDXFClause()
		{
		}

		/// <summary>
		/// Generate this clause.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			// Called by the owning ImportCommand for its DXF clause.
			target.Gen(this);
		}

		/// <summary>
		/// Add a DXF layer.
		/// </summary>
		/// <param name="layer"></param>
		public void AddDXFLayer(ImportDXFLayerClause layer)
		{
			_layers.Add(layer);
		}

		/// <summary>
		/// Add a preserve clause.
		/// </summary>
		/// <param name="preserve"></param>
		public void AddPreserve(DXFPreserveClause preserve)
		{
			// Appends to the current Preserves list, which fails if a caller has set it to null.
			_preserves.Add(preserve);
		}
	}
} 
