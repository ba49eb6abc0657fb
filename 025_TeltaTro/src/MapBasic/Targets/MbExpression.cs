using System;
using TeltaTro.ExprPacketWrapper;

namespace TeltaTro.MapBasic.Targets
{
	/// <summary>
	/// <para>An MbExpression encapsulates a set of nodes as a cohesive
	/// expression.</para>
	/// <para>Once created, it can be Aggregated (via the AddChild method) to create
	/// more complex expressions.</para>
	/// <para>For more complex expressions, you can build an expression tree by
	/// using the AddChild() method and specifying the child expression.</para>
	/// <para>To determine an operators evaluation order in a complex expression,
	/// you  should build an expression tree. If the operator has a lower
	/// precedence than another operator in the expression, place it at a
	/// higher place in the tree so that it is evaluated last in thesequence.</para>
	/// <para>Use the Eval() method to evaluate the MbExpression.  For example:
	/// If you are building an expression that includes the + operator and the *
	/// operator from lowest to highest precedence,
	/// and the Eval method equals 3*(2+4), you can build an expression tree like
	/// this:</para>
	/// <code>titleExpr.AddChild(theRightExpr);  // Expression * 6
	/// titleExpr.AddChild(theLeftExpr);   // TitleExpr * 3
	/// theLeftExpr.AddChild(midExpr);     // TheLeftExpr +  4
	/// theLeftExpr.AddChild(theRightExpr);// TheLeftExpr + 2</code>
	/// </summary>
	public class MbExpression
	{

		/// <summary>
		/// Returns the internal MapBasic expression packet corresponding to
		/// the expression. It is used by all MapBasic Expression constructors
		/// and the AddChild method.
		/// </summary>
		internal TeltaTro.ExprPacketWrapper.MbExprPacket _packet;
		/// <summary>
		/// Null until Eval first succeeds; after that it is the value every later Eval returns.
		/// </summary>
		internal MbValue _result;


		internal TeltaTro.ExprPacketWrapper.MbExprPacket Packet
		{
			get { return _packet; }
		}
		
		/// <summary>
		/// Returns true if the Expression Evaluator was able to evaluate the expression.
		/// </summary>
		public bool PacketIsValid
		{
			// Reports on the packet held now; it does not call Eval or look at the cached result.
			get { return _packet.HasaPacket(); }
		}

		/// <summary>
		/// Wraps an existing packet as is; the base type and MbSelectExpression use this to share a
		/// packet built elsewhere.
		/// </summary>
		internal MbExpression(TeltaTro.ExprPacketWrapper.MbExprPacket packet)
		{
			_packet = packet;
		}

		/// <summary>
		/// Creates an expression that consists of a number constant node. The
		/// mbNumber value is set as the constant expression value.
		/// </summary>
		public MbExpression(double dbl)
		{
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(dbl);
		}

		/// <summary>
		/// Creates an expression that consists of a logical constant node. The
		/// mbLogical argument will be converted to a value of one (logical true)
		/// or zero (logical false) and is set as the constant expression
		/// value.
		/// </summary>
		public MbExpression(bool flag)
		{
			// Logical constants are stored as numbers, 1.0 for true and 0.0 for false, so a flag
			// evaluates the same as the matching number constant.
			if (flag)
				_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(1.0);
			else
				_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(0.0);
		}

		internal MbExpression(TeltaTro.ExprPacketWrapper.OPCODE opcode)
		{
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(opcode);
		}

		/// <summary>
		/// Creates an expression that consists of a user defined function node. The
		/// mbFunctionNumber argument is the compiled .DLL function number.
		/// </summary>
		public MbExpression(short mbxFunctionNumber)
		{
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(mbxFunctionNumber);
		}

		/// <summary>
		/// Creates an expression that consists of a string constant node. The
		/// mbString value is set as the constant expression value.
		/// </summary>
		public MbExpression(string str)
		{
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(str);
		}

		/// <summary>
		/// Creates an expression that sets the identifier string. The constructor argument mbString
		/// is set as the constant expression identifier value if PbTRUE. Otherwise, a string
		/// constant value is created. An identifier is a constant string that is the name of a
		/// column from a query. It may not refer to a column or value defined by a band, as these
		/// are not available to MapBasic queries. There is no check to confirm that teh mbString
		/// string value is a valid column name from a query. It is up to you to ensure that the
		/// identifier string is valid for the query in which the expression is to be used.
		/// </summary>
		public MbExpression(string str, bool isIdentifier)
		{
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(str, isIdentifier);
		}

		/// <summary>
		/// Creates an expression that consists of a constant node. For
		/// solid number values consumers should use the constructor that
		/// takes a double parameter, for string values, the constructor that
		/// takes a string.
		/// </summary>
		/// <param name="value">Value to use to create new MbExpression</param>
		public MbExpression(MbValue value)
		{
			// Only the value's AllType is passed to the packet, so the packet holds no reference
			// to the MbValue itself.
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(value.AllType);
		}

		/// <summary>
		/// Creates an expression that consists of a coordinate system node and name, which can be added as a graphic object,
		/// used as a font name or symbol name for a style in a Map Window, or given as a parameter to a TeltaTro Function.
		/// </summary>
		/// <param name="csys">The coordinate system associated with the expression node.</param>
		/// <param name="name">The name of the coordinate system, for example "Lat/Long".</param>
		public MbExpression(TeltaTro.Geometry.CoordSys csys, string name)
		{
			// csys must not be null; its internal handle is read before the packet is built.
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket( csys.GetInternal(), name );
		}

		/// <summary>
		/// Internal constructor only. 
		/// </summary>
		internal MbExpression(IRunTarget runTarget, object mbObject)
		{
			_packet = new TeltaTro.ExprPacketWrapper.MbExprPacket(runTarget, mbObject);
		}

		/// <summary>
		/// Evaluates the expression and returns the result.
		/// </summary>
		/// <returns>The result.</returns>
		public MbValue Eval()
		{
			// The result is cached after the first successful evaluation, so children added with
			// AddChild after Eval has run do not change what later calls return. A failed
			// evaluation throws before anything is cached, so the next call tries again.
			if (object.ReferenceEquals(_result, null))
			{
				AllTypeWrapper.AllType result = _packet.Eval();
				// A null result from the packet is turned into an exception rather than cached, so
				// Eval never returns null.
				if (object.ReferenceEquals(result, null))
					throw new System.InvalidOperationException("Expression evaluation failed to return a result.");

				_result = new MbValue(result);
			}

			return _result;
		}
		/// <summary>
		/// Adds a child expression, the mbExpr argument, to the expression.
		/// If the MbExpression is a constant node, no child expression may be added.
		/// A constant node must have operand nodes added (created with the
		/// first three MbExpression constructors that specify an operand
		/// argument).
		/// </summary>
		public void AddChild(MbExpression expr)
		{
			// The child's packet is attached, not the child wrapper, so the child's own cached
			// result plays no part in this expression's evaluation. Passing null fails here when
			// reading expr.Packet.
			_packet.AddChild(expr.Packet);
		}
	}

	/// <summary>
	/// An MbSelectExpression encapsulates a set of expression nodes as a
	/// cohesive SQL statement.
	/// </summary>
	public class MbSelectExpression: MbExpression
	{
		/// <summary>
		/// Returns the internal MapBasic SQL Select Expression
		/// Packet corresponding to the expression. It is use
		/// by all MapBasic Expression constructors and the
		/// AddColumn method.
		/// </summary>
		private new TeltaTro.ExprPacketWrapper.MbSelectExprPacket Packet
		{
			// The double cast through object is needed because C# rejects a direct cast from the
			// base packet type here; it only succeeds when this instance was built by the
			// MbSelectExpression constructor, which always stores an MbSelectExprPacket, so every
			// Add method below relies on that.
			get { return (TeltaTro.ExprPacketWrapper.MbSelectExprPacket)(object)_packet; }
		}

		/// <summary>
		/// Creates an SQL Select expression node, encapsulating an SQL SELECT. The arguments
		/// can be type MbExpression or null. The AddChild method cannot be used with an MbSelectExpression.
		/// </summary>
		/// <param name="where">optional SQL where clause</param>
		/// <param name="into">optional SQL into clause</param>
		/// <param name="noSelect">If true, select the results into a memory table, otherwise the query is associated with a Map window</param>
		public MbSelectExpression(TeltaTro.Data.Catalog catalog, MbExpression where, MbExpression into, bool noSelect): base(
			new TeltaTro.ExprPacketWrapper.MbSelectExprPacket(catalog.Engine, object.ReferenceEquals(where, null) ? null : where.Packet))
		{
		}

		/// <summary>
		/// Adds a child expression to the SQL Select column list. This
		/// method is not part of the public interface, and should not be used.
		/// </summary>
		public void AddColumn(MbExpression column)
		{
			// The column's packet is added to the select packet; a null column fails when its
			// Packet is read.
			Packet.AddColumn(column.Packet);
		}

			/// <summary>
			/// Adds a child expression to the SQL Select expression FROM part for all the tables requried
			/// for the select.  This method is not part of the public interface, and
			/// should not be used.
			/// </summary>
		public void AddTable(string table)
		{
			// Table names are passed as plain strings, with no check that the table exists.
			Packet.AddTable(table);
		}

		/// <summary>
		/// Adds a child expression to the SQL Select group by part . This
		/// method is not part of the public interface, and should not be used.
		/// </summary>
		public void AddGroupBy(MbExpression groupBy)
		{
			// Each call adds one grouping expression; null fails when its Packet is read.
			Packet.AddGroupBy(groupBy.Packet);
		}

		/// <summary>
		/// Adds a child expression to the SQL Select order by part . This
		/// method is not part of the public interface, and
		/// should not be used.
		/// </summary>
		public void AddOrderBy(MbExpression orderBy, bool isAscending)
		{
			// The order of calls to AddOrderBy is kept as the sort priority of the select packet
			// only as far as the packet keeps it; isAscending applies to this one key.
			Packet.AddOrderBy(orderBy.Packet, isAscending);
		}


	}
}
