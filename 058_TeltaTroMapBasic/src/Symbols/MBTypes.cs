namespace TeltaTro.MapBasic.Symbols {
	/*
	*	Defines the AnyType class
	*/
	public class  AnyType : DataType {
		/// <summary>
		/// Single shared instance; callers compare types through Ref rather than building new ones.
		/// </summary>
		private static AnyType  only;

		public static AnyType  Ref {
			get { return  only; }
		}

		// Constructor
		static AnyType() {
			only = new AnyType();
		}

		/// <summary>
		/// Marked numeric so that it passes numeric type checks as well as any other.
		/// </summary>
		private AnyType() : base( "Any" ) {
			isNumeric = true;
		}

		/// <summary>
		/// Accepts and converts to every type, so checks against it never fail.
		/// </summary>
		public override bool  CanAccept( DataType  type ) {
			return  true;
		}

		public override bool  CanBecome( DataType  type ) {
			return  true;
		}
	}

	/*
	*	Defines the BrushType class
	*/
	public class  BrushType : DataType {
		/// <summary>
		/// Single shared instance reached through Ref; the private constructor keeps it the only
		/// one.
		/// </summary>
		private static BrushType  only;

		public static BrushType  Ref {
			get { return  only; }
		}

		// Constructor
		static BrushType() {
			only = new BrushType();
		}

		private BrushType() : base( "Brush" ) {}
	}
}
