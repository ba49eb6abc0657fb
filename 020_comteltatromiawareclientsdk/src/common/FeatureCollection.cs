/*
 * Groups a set of Feature objects with their shared metadata, an envelope, a description and a
 * lock identifier. TypeName is not stored here; it is read from and written to the attached
 * FeatureCollectionMetadata, so it depends on that object being present. ToString produces a
 * multi-line dump with one indexed line per feature.
 */
namespace com.teltatro.miaware.clientsdk.common
{
	
	using EnvelopeType = com.teltatro.miaware.clientsdk.stub.EnvelopeType;
	
	public class FeatureCollection
	{
		virtual public System.String LockId
		{
			get
			{
				return m_lockId;
			}
			
			set
			{
				this.m_lockId = value;
			}
		}
		
		public System.String Description
		{
			get
			{
				return m_description;
			}
			
			set
			{
				this.m_description = value;
			}
		}
		
		/// <summary>
		/// Reads null and silently drops writes while no metadata is attached. Attaching metadata
		/// later does not recover a name that was assigned earlier.
		/// </summary>
		virtual public System.String TypeName
		{
			get
			{
				string name = null;
				if (m_fcmd != null)
				{
					name = m_fcmd.TypeName;
				}
				return name;
			}
			
			set
			{
				if (m_fcmd != null)
				{
					m_fcmd.TypeName = value;
				}
			}
		}
		
		virtual public EnvelopeType Envelope
		{
			get
			{
				return m_envelope;
			}
			
			set
			{
				this.m_envelope = value;
			}
		}
		
		virtual public FeatureCollectionMetadata FeatureCollectionMetadata
		{
			get
			{
				return m_fcmd;
			}
			
			set
			{
				this.m_fcmd = value;
			}
		}
		virtual public Feature[] Features
		{
			get
			{
				return m_features;
			}
			
			set
			{
				this.m_features = value;
			}
		}
		private System.String m_description = null;
		private EnvelopeType m_envelope = null;
		private FeatureCollectionMetadata m_fcmd = null;
		private Feature[] m_features = null;
		private System.String m_lockId = null;
		
		/// <summary>
		/// Stores the arguments as given, with no checks or copies, so later changes to the
		/// features array show through Features.
		/// </summary>
		public FeatureCollection(FeatureCollectionMetadata fcmd, EnvelopeType env, Feature[] features)
		{
			m_fcmd = fcmd;
			m_envelope = env;
			m_features = features;
		}
		
		public FeatureCollection()
		{
		}

        public override System.String ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("************ FeatureCollection ************\n");
            sb.Append("Description: ").Append(Description).Append('\n');
            sb.Append("Envelope: ").Append(Envelope).Append('\n');
            sb.Append("FeatureCollectionMetadata: ").Append(this.FeatureCollectionMetadata).Append('\n');
            sb.Append("Features: ");
            // A null feature array adds nothing after the label. For two features the output ends
            // with the lines "[0] : ..." and "[1] : ...".
            if (Features != null)
            {
                sb.Append("Length - ").Append(Features.Length).Append('\n');
                for (int i = 0; i < Features.Length; i++)
                {
                    sb.Append('[').Append(i).Append("] : ").Append(Features[i]).Append('\n');
                }
            }
            return sb.ToString();
        }
	}
}
