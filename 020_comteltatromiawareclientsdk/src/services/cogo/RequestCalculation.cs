using System;
using ReqCalculationType = com.teltatro.miaware.clientsdk.stub.ReqCalculationType;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>The class represents the request calculation.
    /// In oppose to <see cref="ResponseCalculation"/>
    /// </summary>
    public class RequestCalculation
    {
        private String m_ID;
        private CogoCalculation m_CogoCalculation;

        /// <summary>
        /// Converts this calculation to its corresponding type in the stub.
        /// </summary>
        /// <returns>Stub request</returns>
        public ReqCalculationType toXLS()
        {
            // The ID is copied only when not null, so requests without one carry no ID.
            ReqCalculationType request = new ReqCalculationType();

            if (ID != null)
                request.ID = ID;

            // The calculation goes into the stub slot matching its runtime type; a CogoCalculation
            // of any other type adds nothing, and a null one gives a request with only an ID.
            if (this.CogoCalculation != null)
            {
                // The type checks are independent, so a type matching more than one test fills
                // each matching slot.
                if (this.CogoCalculation is PointToPointDistance)
                    request.PointToPointDistance = ((PointToPointDistance)this.CogoCalculation).toXLS();

                if (this.CogoCalculation is PointInGeometry)
                    request.PointInGeometry = ((PointInGeometry)this.CogoCalculation).toXLS();

                if (this.CogoCalculation is MeasurementCalculation)
                    request.Measurement = ((MeasurementCalculation)this.CogoCalculation).toXLS();

                if (this.CogoCalculation is Buffer)
                    request.Buffer = ((Buffer)this.CogoCalculation).toXLS();
            }

            return request;
        }

        /// <summary>Gets and sets the id of the calculation.</summary>
        public virtual String ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        /// <summary>The set of requested animations/calculations.</summary>
        public virtual CogoCalculation CogoCalculation
        {
            get
            {
                return m_CogoCalculation;
            }
            set
            {
                m_CogoCalculation = value;
            }
        }
    }
}
