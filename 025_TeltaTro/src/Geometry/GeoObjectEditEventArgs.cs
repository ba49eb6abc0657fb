/*
 * Carries the details of a geometry edit: an eEditReason plus a section number and count and a
 * node number and count, all fixed at construction and exposed through read-only properties.
 * Point.SetData passes one with reason NodesEdited and every counter set to 1 to EditsMade.
 */
using System;

namespace TeltaTro.Geometry
{	
	internal class GeoObjectEditEventArgs: EventArgs
	{
		private eEditReason m_EditReason;
		private int m_SectionNum;
		private int m_NumSections;

		private int m_NodeNum;
		private int m_NumNodes;

        /// <summary>
        /// Sets NodeNum and NumNodes to 0 when only section values are given.
        /// </summary>
        public GeoObjectEditEventArgs(eEditReason editReason, int sectionNum,
            int numSections)
        {
            m_EditReason = editReason;
            m_SectionNum = sectionNum;
            m_NumSections = numSections;
            m_NodeNum = 0;
            m_NumNodes = 0;
        }

        /// <summary>
        /// No range check is made: node and section values are stored as passed, even negative or
        /// larger than their counts.
        /// </summary>
        public GeoObjectEditEventArgs(eEditReason editReason, int sectionNum,
            int numSections, int nodeNum, int numNodes)
        {
            m_EditReason = editReason;
            m_SectionNum = sectionNum;
            m_NumSections = numSections;
            m_NodeNum = nodeNum;
            m_NumNodes = numNodes;
        }

        public eEditReason EditReason
        {
            get
            { return m_EditReason; }
        }

        public int SectionNum
        {
            get
            { return m_SectionNum; }
        }

        public int NumSections
        {
            get
            { return m_NumSections; }
        }

        public int NodeNum
        {
            get
            { return m_NodeNum; }
        }

        public int NumNodes
        {
            get
            { return m_NumNodes; }
        }
    }
}
