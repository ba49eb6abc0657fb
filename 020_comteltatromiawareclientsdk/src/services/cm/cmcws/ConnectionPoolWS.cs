/*
 * Holds connection pool settings copied from a ConnectionPoolType stub and converts them back into
 * one. The constructor reads every field from the stub, and toXLS builds a new stub from the
 * current values, so an object built from a stub and written back yields the same numbers. The
 * exhausted behaviour is the only field that is translated between two enum types rather than
 * copied.
 */
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services.cm.cmcws;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
	// Summary:
	//		Connection pool class.
	public class ConnectionPoolWS : IConnectionPool
	{
		// Summary:
		//		Minimum value.
		public int MinValue
		{
			get{ return m_minValue;}
			set{ m_minValue = value;}
		}

		// Summary:
		//		Maximum active.
		public int MaxActive
		{
			get{ return m_maxActive;}
			set{ m_maxActive = value;}
		}

		// Summary:
		//		Exhausted behaviour.
		public ExhaustedBehaviourEnum ExhaustedBehaviour
		{
			get{ return m_exhaustedBehaviour;}
			set{ m_exhaustedBehaviour = value;}
		}

		// Summary:
		//		Maximum idle.
		public int MaxIdle
		{
			get{ return m_maxIdle;}
			set{ m_maxIdle = value;}
		}

		// Summary:
		//		Maximum waiting time.
		public long MaxWait
		{
			get{ return m_maxWait;}
			set{ m_maxWait = value;}
		}

		// Summary:
		//		Time between eviction running.
		public long TimeBetweenEvictionRuns
		{
			get{ return m_timeBetweenEvictionRuns;}
			set{ m_timeBetweenEvictionRuns = value;}
		}

		// Summary:
		//		Constructor.
		public ConnectionPoolWS(ConnectionPoolType xlsConPool)
		{
			// With a null stub, nothing is copied: the numbers stay 0 and ExhaustedBehaviour keeps
			// its default enum value, with no exception.
			if (xlsConPool != null)
			{
				this.m_minValue = xlsConPool.MinValue;
				this.m_maxActive = xlsConPool.MaxActive;
				// Only Fail and Wait are mapped. Any other stub value leaves m_exhaustedBehaviour
				// at its default.
				if (xlsConPool.ExhaustedBehaviour == ExhaustedBehaviourEnumType.Fail)
				{
					this.m_exhaustedBehaviour = ExhaustedBehaviourEnum.Fail;
				}
				else if (xlsConPool.ExhaustedBehaviour == ExhaustedBehaviourEnumType.Wait)
				{
					this.m_exhaustedBehaviour = ExhaustedBehaviourEnum.Wait;
				}
				this.m_maxIdle = xlsConPool.MaxIdle;
				this.m_maxWait = xlsConPool.MaxWait;
				this.m_timeBetweenEvictionRuns = xlsConPool.TimeBetweenEvictionRuns;
			}
		}

		// Summary:
		//		Transferred the object into a ConnectionPoolType.
		internal ConnectionPoolType toXLS()
		{
			// Each call returns a new stub, so changing it later does not affect this object.
			ConnectionPoolType xlsConPool = new ConnectionPoolType();
			xlsConPool.MinValue = this.m_minValue;
			xlsConPool.MaxActive = this.m_maxActive;
			// If the behaviour is neither Fail nor Wait, the stub's ExhaustedBehaviour keeps
			// whatever default ConnectionPoolType gives it.
			if (this.m_exhaustedBehaviour == ExhaustedBehaviourEnum.Fail)
			{
				xlsConPool.ExhaustedBehaviour = ExhaustedBehaviourEnumType.Fail;
			}
			else if (this.m_exhaustedBehaviour == ExhaustedBehaviourEnum.Wait)
			{
				xlsConPool.ExhaustedBehaviour = ExhaustedBehaviourEnumType.Wait;
			}
			xlsConPool.MaxIdle = this.m_maxIdle;
			xlsConPool.MaxWait = this.m_maxWait;
			xlsConPool.TimeBetweenEvictionRuns = this.m_timeBetweenEvictionRuns;
			return xlsConPool;
		}

		private int m_minValue;
		private int m_maxActive;
		private ExhaustedBehaviourEnum m_exhaustedBehaviour;
		private int m_maxIdle;
		private long m_maxWait;
		private long m_timeBetweenEvictionRuns;
	}
}
