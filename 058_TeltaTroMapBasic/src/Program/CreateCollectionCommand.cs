using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Class representing a Create Collection command statement
	/// </summary>
	public class CreateCollectionCommand : Statement
	{
		private Expression _numParts;
		private IntoWinOrVarClause _into;
		private MultipointClause _multipoint;
		private RegionClause _region;
		private PlineClause _pline;

		/// <summary>
		/// Number of parts
		/// </summary>
		public Expression NumParts
		{
			get {return _numParts;}
			set {_numParts = value;}
		}
	
		/// <summary>
		/// Into clause
		/// </summary>
		public IntoWinOrVarClause IntoWinOrVar
		{
			get {return _into;}
			set {_into = value;}
		}
		
		/// <summary>
		/// Multipoint clause
		/// </summary>
		public MultipointClause Multipoint
		{
			get {return _multipoint;}
			set {_multipoint = value;}
		}
		
		/// <summary>
		/// Region clause
		/// </summary>
		public RegionClause Region
		{
			get {return _region;}
			set {_region = value;}
		}

		/// <summary>
		/// Pline clause
		/// </summary>
		public PlineClause Pline
		{
			get {return _pline;}
			set {_pline = value;}
		}
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public CreateCollectionCommand()
		{
		}

		/// <summary>
		/// Generates the object's string representation.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
