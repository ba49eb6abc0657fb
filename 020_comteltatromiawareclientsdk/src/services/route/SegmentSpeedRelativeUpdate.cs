/*
 * Represents a relative speed update for one segment id, converted from and to the
 * SegmentSpeedUpdateRelativeType stub.
 */
using System;
using com.teltatro.miaware.clientsdk.uom;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class SegmentSpeedRelativeUpdate : SpeedRelativeUpdate
	{
		private string m_segment = null;

		public SegmentSpeedRelativeUpdate ()
		{
		}

		public SegmentSpeedRelativeUpdate(String segment, Speed speed)
		{
			if ( segment != null )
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
		/// Only the stub and its Speed are required to be non-null; the id is copied as given.
		/// </summary>
		public SegmentSpeedRelativeUpdate(SegmentSpeedUpdateRelativeType ssu)
		{
			if ( ssu != null )
			{
				m_segment = ssu.id;
				if ( ssu.Speed != null )
				{
					Speed = new Speed(ssu.Speed);
				}
				else
				{
					throw new Exception("SegmentSpeedUpdateRelativeType:Speed is null!");
				}

			}
			else
			{
				throw new Exception("SegmentSpeedUpdateRelativeType is null!");
			}
		}

		public override AbstractUpdateType toXLS()
		{
			SegmentSpeedUpdateRelativeType ssu = new SegmentSpeedUpdateRelativeType();
			// The stub goes through the inherited toXLS overload and is cast back before the
			// segment id is set on it.
			ssu = (SegmentSpeedUpdateRelativeType)this.toXLS(ssu);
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
