using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// One turn-by-turn instruction: its text and, when the service sends them, its distance,
	/// time and the road segments it covers.
	/// </summary>
	public class RouteInstruction
	{
		private string m_instruction;
		private Distance m_distance;
		private double m_time;
		private RouteSegment[] m_routeSegments;

		public RouteInstruction(string instruction)
		{
			m_instruction = instruction;
		}

		public string Instruction
		{
			get { return m_instruction; }
		}

		public Distance Distance
		{
			get { return m_distance; }
		}

		public double Time
		{
			get { return m_time; }
		}

		public RouteSegment[] RouteSegments
		{
			get { return m_routeSegments; }
		}

		/// <summary>
		/// Adds what the extended instruction entry carries.
		/// </summary>
		internal void SetExtra(RouteInstructionExtraType extra)
		{
			if (extra.distance != null)
				m_distance = new Distance(extra.distance);
			m_time = extra.time;
			if (extra.RouteSegment != null)
			{
				m_routeSegments = new RouteSegment[extra.RouteSegment.Length];
				for (int i = 0; i < m_routeSegments.Length; i++)
					m_routeSegments[i] = new RouteSegment(extra.RouteSegment[i]);
			}
		}
	}

	/// <summary>
	/// The instructions of a route. The plain, advanced and extended entries of the response run
	/// in step, one of each per instruction.
	/// </summary>
	public class RouteInstructionsList
	{
		private RouteInstruction[] m_instructions;
		private string m_lang;

		public RouteInstructionsList(RouteInstructionsListType rilt)
		{
			m_lang = rilt.lang;
			int n = rilt.RouteInstruction != null ? rilt.RouteInstruction.Length
				: rilt.RouteInstructionAdvance != null ? rilt.RouteInstructionAdvance.Length : 0;
			RouteInstructionExtraType[] extras = rilt is RouteInstructionsListTypeEx ? ((RouteInstructionsListTypeEx)rilt).RouteInstructionExtra : null;
			m_instructions = new RouteInstruction[n];
			for (int i = 0; i < n; i++)
			{
				string text = rilt.RouteInstruction != null ? rilt.RouteInstruction[i].Value : rilt.RouteInstructionAdvance[i].Instruction;
				m_instructions[i] = new RouteInstruction(text);
				if (extras != null && i < extras.Length && extras[i] != null)
					m_instructions[i].SetExtra(extras[i]);
			}
		}

		public RouteInstruction[] RouteInstruction
		{
			get { return m_instructions; }
		}

		public string Lang
		{
			get { return m_lang; }
		}
	}
}
