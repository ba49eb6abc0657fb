/*
 * Represents a percentage speed update for one segment id. It is built either from an id and an
 * integer or from its SegmentSpeedUpdatePercentageType stub, and toXLS turns it back into that
 * stub.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class SegmentSpeedPercentageUpdate : SpeedPercentageUpdate
	{
		private string m_segment = null;

		public SegmentSpeedPercentageUpdate()
		{
		}

		public SegmentSpeedPercentageUpdate(string sid, int percentage)
		{
			if ( sid != null)
			{
				this.m_segment = sid;
				this.Percentage = percentage;
			}
			else
			{
				throw new System.Exception("Segment id can not be null!");
			}
		}

		/// <summary>
		/// Checks the stub, then its id, then its Percentage, and throws on the first null. The
		/// percentage arrives as text, so int.Parse throws on a value that is not a number.
		/// </summary>
		public SegmentSpeedPercentageUpdate(SegmentSpeedUpdatePercentageType psu)
		{
			if ( psu != null )
			{
				if ( psu.id != null )
				{
					this.m_segment = psu.id;
				}
				else
				{
					throw new System.Exception("Segment can not be null!");
				}

				if ( psu.Percentage != null)
				{
					this.Percentage = int.Parse(psu.Percentage);
				}
				else
				{
					throw new System.Exception("Percentage can not be null!");
				}
			}
			else
			{
				throw new System.Exception("SegmentSpeedUpdatePercentageType can not be null!");
			}
		}

		public override AbstractUpdateType toXLS()
		{
			SegmentSpeedUpdatePercentageType ssupt = new SegmentSpeedUpdatePercentageType();
			// The new stub is passed to the inherited toXLS overload, and casting the result back
			// requires that overload to return the same type.
			ssupt = (SegmentSpeedUpdatePercentageType)this.toXLS(ssupt);
			ssupt.id = this.ID;
			return ssupt;
		}

		public string ID
		{
			get { return this.m_segment; }
			set { this.m_segment = value; }
		}
	}
}
