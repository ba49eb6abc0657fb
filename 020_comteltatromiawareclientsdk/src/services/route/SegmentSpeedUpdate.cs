/*
 * Represents an absolute speed update for one segment id, converted from and to the
 * SegmentSpeedUpdateType stub.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;
using System;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class SegmentSpeedUpdate : SpeedUpdate
	{
		private string m_segment = null;

		public SegmentSpeedUpdate()
		{
		}

		public SegmentSpeedUpdate(String segment, Speed speed)
		{
			if (segment != null)
			{
				m_segment = segment;
				Speed = speed;
			}
			else
			{
				throw new Exception("Segment can not be null!");
			}
		}

		/// <summary>
		/// Checks the stub, its id and its Speed in that order, and throws an Exception on the
		/// first one that is null.
		/// </summary>
		public SegmentSpeedUpdate(SegmentSpeedUpdateType ssu)
		{
			if ( ssu != null )
			{
				if (ssu.id != null)
				{
					m_segment = ssu.id;
				}
				else
				{
					throw new Exception("Segment ID can not be null!");
				}

				if ( ssu.Speed != null )
				{
					Speed = new Speed(ssu.Speed);
				}
				else
				{
					throw new Exception("Speed can not be null!");
				}
			}
			else
			{
				throw new Exception("SegmentSpeedUpdateType can not be null!");
			}
		}

		public override AbstractUpdateType toXLS()
		{
			SegmentSpeedUpdateType ssu = new SegmentSpeedUpdateType();
			// The new stub goes through the inherited toXLS overload, is cast back, and then
			// receives the segment id.
			ssu = (SegmentSpeedUpdateType)this.toXLS(ssu);
			ssu.id = this.ID;
			return ssu;
		}

		public string ID
		{
			get { return m_segment; }
			set { m_segment = value; }
		}
	}
}
