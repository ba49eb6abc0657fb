/*
 * Converts feature collections in both directions between the SDK's FeatureCollection objects and
 * the stub FeatureCollectionType. The inbound overload wraps the stub metadata and casts each
 * member to FeatureType to build a Feature. The outbound overload builds the collection bound, the
 * metadata (key, geometry attribute definitions, attribute definitions), the description and the
 * members. Each member takes its attribute values, geometry attribute values and bounding box from
 * one feature. Null input gives null output, and most helpers return null rather than an empty
 * array when their source array is null or empty.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	public class FeatureCollectionUtil
	{
		/// <summary>
		/// Returns null when fct is null; otherwise the stub metadata and member array are
		/// converted and the collection is built from them.
		/// </summary>
		public static FeatureCollection ToFeatureCollection(FeatureCollectionType fct)
		{
			FeatureCollection featureCollection = null;
			if (fct != null)
			{
				string Description=null;
				if (fct.description != null)
				{
					Description = fct.description.Value;
				}
				FeatureCollectionMetadata fcm = new FeatureCollectionMetadata(fct.featureCollectionMetaData);
				// This is null when featureMembers is null or empty, so the collection can receive
				// null rather than an empty array.
				Feature[] features = ToFeatures(fct.featureMembers);
				featureCollection= new FeatureCollection(fcm,null,features);
			}

			return featureCollection;
		}


		/// <summary>
		/// Converts each stub member to a Feature and keeps the input order. Every element must be
		/// a FeatureType, because the cast throws InvalidCastException for any other subtype of
		/// AbstractFeatureType.
		/// </summary>
		private static Feature[] ToFeatures(AbstractFeatureType[] fapt)
		{
			Feature[] features=null;
			if (fapt!=null)
			{
				AbstractFeatureType[] featuresTypes=fapt;
				if (featuresTypes !=null && featuresTypes.Length >0)
				{
					features = new Feature[featuresTypes.Length];
					for (int i=0;i<featuresTypes.Length;i++)
					{
						features[i]  = new Feature((FeatureType)(featuresTypes[i])); 
					}
				}
			}
			return features;
		}

		/// <summary>
		/// Tests the runtime type in the order below, and only the first matching branch fills a
		/// field. A null geometry gives null, and a geometry of none of the seven listed types
		/// gives an object with no geometry field set.
		/// </summary>
		private static GeometryAttributeValueType GetGeometryAttributeValue(com.teltatro.miaware.clientsdk.common.geometry.Geometry geom)
		{
			GeometryAttributeValueType geomAttVal=null;
			if (geom != null)
			{
				geomAttVal = new GeometryAttributeValueType();
				
					
				if (geom is com.teltatro.miaware.clientsdk.common.geometry.Point)
				{
					geomAttVal.Point=((com.teltatro.miaware.clientsdk.common.geometry.Point)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.Polygon)
				{
					geomAttVal.Polygon=((com.teltatro.miaware.clientsdk.common.geometry.Polygon)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon)
				{
					geomAttVal.MultiPolygon=((com.teltatro.miaware.clientsdk.common.geometry.MultiPolygon)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.Ellipse)
				{
					geomAttVal.Ellipse=((com.teltatro.miaware.clientsdk.common.geometry.Ellipse)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.CircularArc)
				{
					geomAttVal.CircularArc=((com.teltatro.miaware.clientsdk.common.geometry.CircularArc)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.CircleByCenterPoint)
				{
					geomAttVal.CircleByCenterPoint=((com.teltatro.miaware.clientsdk.common.geometry.CircleByCenterPoint)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.LineString)
				{
					geomAttVal.LineString=((com.teltatro.miaware.clientsdk.common.geometry.LineString)geom).toXLS();
				}
			}
			return geomAttVal;
		}

		/// <summary>
		/// Converts only the first geometry of each value (index 0, so each Geometry array needs at
		/// least one element) and copies its attributeRef onto the result. Null or empty
		/// GeometryAttributeValues gives null.
		/// </summary>
		private static GeometryAttributeValueType[] GetGeometryAttributes(Feature gf)
		{
			GeometryAttributeValueType[] values=null;
			GeometryAttributeValue[] gavs =gf.GeometryAttributeValues;
			if (gavs != null && gavs.Length > 0)
			{
				values = new GeometryAttributeValueType[gavs.Length];
				for(int i=0;i < values.Length; i++)
				{
					values[i] = GetGeometryAttributeValue(gavs[i].Geometry[0]);
					values[i].attributeRef=gavs[i].attributeRef;
				}
			}
			return values;
		}

		private static GeometryAttributeDefinitionType[] GetGeometryAttributeDefinitions(GeometryAttributeDefinition[] geoDefs)
		{
			GeometryAttributeDefinitionType[] gadType=null;
			if (geoDefs !=null  && geoDefs.Length >0)
			{
				gadType = new GeometryAttributeDefinitionType[geoDefs.Length];
				for (int i=0;i<geoDefs.Length;i++)
				{
					gadType[i] = new GeometryAttributeDefinitionType();
					gadType[i].id = geoDefs[i].Id;
					gadType[i].name = geoDefs[i].Name;
					gadType[i].srsName = geoDefs[i].SrsName;
					// Use is parsed only when it is non-empty. Otherwise useSpecified stays false
					// and use keeps its default.
					if (geoDefs[i].Use != null && geoDefs[i].Use.Length > 0)
					{
						gadType[i].use= GetUseType(geoDefs[i].Use);
						gadType[i].useSpecified=true;
					}
				}
			}
			return gadType;
		}
	

		private static UseType GetUseType(string use)
		{
			// The parse ignores case, so a string that differs from a member name only in letter
			// case still matches. A string that names no member throws ArgumentException.
			return (UseType) System.Enum.Parse(typeof(UseType),use,true);
		}

		/// <summary>
		/// Copies the default value, id, name, type and unit of measure into one new stub
		/// definition per input, in the same order.
		/// </summary>
		private static AttributeDefinitionType[] GetAttributeDefinitions(AttributeDefinition[] attDefs)
		{
			AttributeDefinitionType[] attDefTypes=null;
			if (attDefs != null && attDefs.Length > 0)
			{
				attDefTypes = new AttributeDefinitionType[attDefs.Length];
				for (int i=0; i<attDefs.Length;i++)
				{
					attDefTypes[i] = new AttributeDefinitionType();
					attDefTypes[i].defaultValue=attDefs[i].DefaultValue;
					attDefTypes[i].id=attDefs[i].Id;
					attDefTypes[i].name=attDefs[i].Name;
					attDefTypes[i].type=attDefs[i].Type;
					attDefTypes[i].uom=attDefs[i].Uom;
				}
			}
			return attDefTypes;
		}

		/// <summary>
		/// For non-null metadata the attributeDefinitions container is always created, even when
		/// both definition arrays come back null. The key definition is null when KeyID is null.
		/// </summary>
		private static FeatureCollectionMetaDataType GetFeatureCollectionMetaData(FeatureCollectionMetadata fcmd)
		{
			FeatureCollectionMetaDataType fcMetaData=null;
			if (fcmd!=null)
			{
				fcMetaData = new FeatureCollectionMetaDataType();
				AttributeDefinitionsType attDefTypes = new AttributeDefinitionsType();
				fcMetaData.attributeDefinitions=attDefTypes;

				String KeyID=fcmd.KeyID;
				fcMetaData.keyDefinition = GetKeyDefinition(KeyID);

				GeometryAttributeDefinition[] geoDefs=fcmd.GeometryAttributeDefinitions;
				attDefTypes.geometryAttributeDefinition=GetGeometryAttributeDefinitions(geoDefs);
				
				AttributeDefinition[] defs=fcmd.AttributeDefinitions;
				attDefTypes.attributeDefinition=GetAttributeDefinitions(defs);
			}
			return fcMetaData;
		}

		/// <summary>
		/// Attribute and geometry arrays are assigned only when they are non-null. boundedBy is
		/// always assigned, and it is null for a feature without an envelope.
		/// </summary>
		private static AbstractFeatureType[] GetFeatures(FeatureCollection fc)
		{
			AbstractFeatureType[] featureTypes=null;
			if (fc!=null)
			{
				Feature[] features=fc.Features;
				if (features != null && features.Length> 0)
				{
					System.Collections.ArrayList a = new System.Collections.ArrayList();
					for (int i=0; i<features.Length;i++)
					{
						FeatureType featureType = new FeatureType();
						AttributeValueType[] attributes =GetAttributes(features[i]);
						if (attributes != null)
						{
							featureType.AttributeValue=attributes;
						}
						GeometryAttributeValueType[] gat = GetGeometryAttributes(features[i]);
						if (gat!=null)
						{
							featureType.GeometryAttributeValue=gat;
						}
						featureType.boundedBy = GetBoundingBox(features[i].Envelope);
						a.Add(featureType);
					}
					// Each loop pass adds one item, so Count equals features.Length before the
					// list is copied into the typed array.
					if (a.Count > 0)
					{
						featureTypes= new AbstractFeatureType[a.Count];
						AbstractFeatureType[] feats = (AbstractFeatureType[]) a.ToArray(typeof(AbstractFeatureType));
						for (int i=0;i<feats.Length;i++)
						{
							featureTypes[i]=feats[i];
						}
					}
				}
			}
			return featureTypes;
		}

		/// <summary>
		/// Returns null for null input. The description wrapper is always attached, even when
		/// fc.Description is null.
		/// </summary>
		public static FeatureCollectionType ToFeatureCollection(FeatureCollection fc)
		{
			FeatureCollectionType featureCollectionType=null;
			if (fc!=null)
			{
				featureCollectionType = new FeatureCollectionType();
				FeatureCollectionMetadata fcmd = 
					fc.FeatureCollectionMetadata;
				featureCollectionType.boundedBy = GetBounding(fc.Envelope);
				featureCollectionType.featureCollectionMetaData=GetFeatureCollectionMetaData(fcmd);
				StringOrRefType srtType = new StringOrRefType();
				srtType.Value=fc.Description;
				featureCollectionType.description=srtType;
				AbstractFeatureType[] types = GetFeatures(fc);
				featureCollectionType.featureMembers=types;
				

			}
			return featureCollectionType;
		}

		/// <summary>
		/// Unlike GetBoundingBox, this always returns a new object, so the collection bound is
		/// never null. The envelope is attached only when env is non-null.
		/// </summary>
		private static BoundingShapeType GetBounding(EnvelopeType env)
		{
			BoundingShapeType bounding	 = new BoundingShapeType();
			if (env != null)
			{
				bounding.Envelope = env;
			}
			else
			{
				bounding.Null=null;
			}
			return bounding;
		}

		private static KeyDefinitionType GetKeyDefinition(string s)
		{
			KeyDefinitionType keyDef=null;
			if (s!=null)
			{
				keyDef=new KeyDefinitionType();
				keyDef.keyIDs=s;
			}
			return keyDef;
		}

		private static AttributeValueType[] GetAttributes(Feature gf)
		{
			return gf.AttributeValues;
		}


		/// <summary>
		/// Returns null when env is null, so a feature without an envelope gets a null boundedBy.
		/// </summary>
		private static BoundingShapeType GetBoundingBox(EnvelopeType env)
		{
			BoundingShapeType bounding=null;
			if (env!=null)
			{
				bounding = new BoundingShapeType();
				bounding.Envelope=env;
			}
			return bounding;
		}
	}
}
