/*
 * Collects the attribute keys and distinct values of one tile layer. add turns a database
 * attribute into a protobuf Value and records the attribute name once. It returns the index of an
 * equal value, adding the value only when it is new.
 */
using TeltaTro.Data;
using TeltaTro.VectorTiling;
using System;
using System.Collections.Generic;
using System.Net;
using VectorTiling;
using Value = VectorTiling.Tile.Types.Value;

class
   ValueDictionary
{
   List<String> m_keyList = new List<String>();
   List<Value> m_valueList = new List<Value>();
   Dictionary<Value, int> m_valueIndexList = new Dictionary<Value, int>();

   public
      List<String> keys() { return m_keyList; }

   public
      List<Value> values() { return m_valueList; }

   public
      int add(string name, IAttributeValueExtended value)
   {

      // A null attribute leaves this Value with no field set, and all such values share one index.
      Value v = new Value();

      if (value != null && !value.IsNull)
      {
         MIDbType mtype = value.DataType;

         switch (mtype)
         {
            case MIDbType.Logical:
               v.BoolValue = value.GetBoolean();
               break;

            case MIDbType.SmallInt:
               v.IntValue = value.GetInt();
               break;

            case MIDbType.Int:
               // Int and SmallInt are both read with GetInt.
               v.SintValue = value.GetInt();
               break;

            case MIDbType.LargeInt:
               v.IntValue = value.GetInt64();
               break;

            case MIDbType.Decimal:
            case MIDbType.Float:
               v.DoubleValue = value.GetDouble();
               break;

            case MIDbType.Char:
               v.StringValue = value.GetString();
               break;

            case MIDbType.DateTime:
            case MIDbType.Date:
            case MIDbType.Time:
               {
                  // Date and time values are stored as their ToString text.
                  v.StringValue = value.ToString();
                  break;
               }
            default:
               {
                  // Any data type not listed above raises a VTException carrying HTTP 500.
                  throw new VTException(HttpStatusCode.InternalServerError, VTResourceManager.GetString("TeltaTro.VectorTiling.ValueDictionary.NotSupportedDataType", value.DataType.ToString()));
               }
         }
      }

      if (!m_keyList.Contains(name))
         m_keyList.Add(name);

      int index;
      // Lookup relies on protobuf message value equality, so equal Values share one index. For
      // example, adding 5 under "a" and then 5 under "b" returns 0 both times.
      if (!m_valueIndexList.TryGetValue(v, out index))
      {
         m_valueList.Add(v);
         // The count before insertion equals the new value's position in the value list, so the
         // index and the list stay aligned.
         index = m_valueIndexList.Count;
         m_valueIndexList.Add(v, index);
      }

      return index;
   }

   public
      int GetKeyPosition(string key)
   {
      // Returns -1 for a name that was never added.
      return m_keyList.IndexOf(key);
   }
}
