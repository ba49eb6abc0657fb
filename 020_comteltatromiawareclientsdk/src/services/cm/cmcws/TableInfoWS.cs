/*
 * Turns a TableInfoResponse into the table's name, its coordinate system and its attributes, split
 * into two arrays. Geometry columns become AttributeWS entries. Every other column becomes a
 * ContentAttributeWS built from a MappedAttributeType whose name and source name are both the
 * column name. All values are fixed at construction and exposed read-only.
 */
using System;
using System.Collections;

using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
/// <summary>
/// This is a concrete class implementing the ITableInfo interface.
/// @see ITableInfo
/// </summary>
	public class TableInfoWS:ITableInfo {
		private string m_name;
		private string m_coordSys;
		private IContentAttribute[] m_contentAttributes;
		private IAttribute[] m_geomAttribute;
		
        internal TableInfoWS( TableInfoResponse tir ) {
			m_name = tir.Name;
			m_coordSys = tir.CoordSys;
            CMSAttributeType[] tiList = tir.Attributes;
            // With no attribute list, both arrays stay null.
            if ( null != tiList ) {
                ArrayList contentAttributes = new ArrayList();
                ArrayList geomAttributes = new ArrayList();
                for ( int i = 0; i < tiList.Length; i++ ) {
                    if ( tiList[i].isGeometryCol ) {
                        // Enum.Parse ignores case here but throws ArgumentException for a type
                        // string it cannot match, which aborts the whole construction.
                        geomAttributes.Add( new AttributeWS( tiList[i].name, ( DataType )Enum.Parse(typeof(DataType), tiList[i].type , true)) );
                    } else {
                        MappedAttributeType mappedAttr = new MappedAttributeType();
                        mappedAttr.name = tiList[i].name;
                        mappedAttr.sourceAttributeName = tiList[i].name;
                        mappedAttr.dataType = ( DataType )Enum.Parse( typeof( DataType ), tiList[ i ].type, true );
                        contentAttributes.Add( new ContentAttributeWS( mappedAttr ) );
                    }
                }
                // An empty group yields null rather than an empty array, so callers must
                // null-check both attribute properties.
                if ( contentAttributes.Count > 0 ) {
                    m_contentAttributes = ( IContentAttribute[] )contentAttributes.ToArray( typeof( IContentAttribute ) );
                }
                if ( geomAttributes.Count > 0 ) {
                    m_geomAttribute = ( IAttribute[] )geomAttributes.ToArray( typeof( IAttribute ) );
                }
            }
		}
		
        public string Name {
            get {
                return m_name;
            }
        }
        
        public string CoordSys {
            get {
                return m_coordSys; 
            }
        }
        
        public IContentAttribute[] ContentAttributes {
            get {
                return m_contentAttributes;
            }
        }
        
        public IAttribute[] GeometryAttributes {
            get {
                return m_geomAttribute;
            }
        }
	}
}
