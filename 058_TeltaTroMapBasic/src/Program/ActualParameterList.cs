using System;
using System.Collections;

namespace TeltaTro.MapBasic.Program {

/** Node for an actual parameter list. */
public class ActualParameterList : IEnumerable, IEnumerator{

	//Access and mutation to instance variables
	public Actual FirstActual {
		// Null for an empty list; walk Next from here to read the parameters in order.
		get{ return firstActual; }
		} //end FirstActual


	/// <summary>
	/// Appends at the tail, which keeps source order; lastActual is valid whenever firstActual is
	/// non-null.
	/// </summary>
	public void AddActual( Expression expr, bool isByVal ) {
		Actual a = new Actual( expr, isByVal );
		if ( firstActual == null ) firstActual = a;
			else lastActual.Next = a;
		lastActual = a;
		// Any add made during an enumeration invalidates it; the next MoveNext or Current throws.
		changed = true;
		} //end Add


	//Implementation of IEnumerator
	object IEnumerator.Current {
		get{
			if ( changed ) throw new System.InvalidOperationException();
			return current;
			} //end get
		} //end Current

	/// <summary>
	/// The first call moves to firstActual; each later call moves along Next until the last node,
	/// which sets atEnd.
	/// </summary>
	bool IEnumerator.MoveNext() {
		if ( changed ) throw new System.InvalidOperationException();
		if ( !atEnd )
			if ( current == null ) current = firstActual;
				else if ( current.Next == null ) atEnd = true;
				else current = current.Next;
		return !atEnd;
		} //end MoveNext

	void IEnumerator.Reset() {
		if ( changed ) throw new System.InvalidOperationException();
		// An empty list starts at the end, so MoveNext returns false at once.
		if ( firstActual == null ) atEnd = true;
			else atEnd = false;
		current = null;
		} //end Reset
		//End of IEnumerator implementation


	//Implementation of IEnumerable
	IEnumerator IEnumerable.GetEnumerator() {
		// The list is its own enumerator, so two enumerations at once share one cursor.
		changed = false;
		((IEnumerator)this).Reset();
		return this;
		} //end GetEnumerator
		//End of IEnumerable implementation


	//Implementation
	private Actual firstActual = null;
	private Actual lastActual = null;
	private Actual current;
	private bool changed = false;
	private bool atEnd = false;
	} //end ActualParameterList
} //end namespace
