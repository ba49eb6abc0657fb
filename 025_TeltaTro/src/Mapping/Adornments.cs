using System;
using TeltaTro.Engine;

using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Provides callback entry point for module initializer to send 
	/// motify calls into TeltaTroCore 
	/// </summary>
	internal class CallDelegator
	{
		/// <summary>
		/// Draw scale bar 
		/// </summary>
		/// <param name="adornment"></param>
		/// <param name="graphics"></param>
		/// <param name="updateArea"></param>
		/// <param name="drawPnt"></param>
		/// <param name="bPrinting"></param>
		internal void Draw(ScaleBarAdornment adornment, Graphics graphics, Rectangle updateArea, Point drawPnt, bool bPrinting)
		{
			adornment.Draw(graphics, updateArea, drawPnt, bPrinting);			
		} // Draw()

		/// <summary>
		/// Draw Title
		/// </summary>
		/// <param name="adornment"></param>
		/// <param name="graphics"></param>
		/// <param name="updateArea"></param>
		/// <param name="drawPnt"></param>
		/// <param name="bPrinting"></param>
		internal void Draw(TitleAdornment adornment, Graphics graphics, Rectangle updateArea, Point drawPnt, bool bPrinting)
		{
			adornment.Draw(graphics, updateArea, drawPnt, bPrinting);			
		} // Draw()

		/// <summary>
		/// Draw Legend
		/// </summary>
		/// <param name="adornment"></param>
		/// <param name="graphics"></param>
		/// <param name="updateArea"></param>
		/// <param name="drawPnt"></param>
		/// <param name="bPrinting"></param>
		internal void Draw(TeltaTro.Mapping.Legends.Legend adornment, Graphics graphics, Rectangle updateArea, Point drawPnt, bool bPrinting)
		{
			adornment.Draw(graphics, updateArea, drawPnt, bPrinting);			
		} // Draw()
	}


	/// <summary>
	/// Collections of adornments in a map.
	/// </summary>
	[Serializable]
	public sealed class Adornments : CollectionBase, System.Collections.IList, ICollection, IEnumerable, ISerializable
	{
		/// <summary>
		/// Only the owning map's alias is compared against incoming items, and only that alias is
		/// written when the collection is serialized.
		/// </summary>
		private Map _map;
		
		internal Adornments(Map map)
		{
			_map = map;
		}

		private int _nameCounter = 0;

		/// <summary>
		/// Returns the count of adornments within this Adornments collection.
		/// </summary> 
		public new int Count
		{
			get{return base.Count;}
		}


		/// <summary>
		/// Returns an instance of an <see cref="IAdornment"/> from the <see cref="Map"/> object's Adornments
		/// collection object given its integer index.
		/// </summary>
		public IAdornment this[int index]
		{
			get
			{
				return (IAdornment)List[index];
			}
		}


		/// <summary>
		/// Returns an instance of an <see cref="IAdornment"/> from the <see cref="Map"/> object's 
		/// Adornments collection object given its alias.
		/// </summary>
		public IAdornment this[string alias]
		{
			get
			{
				return FindByAlias(alias);
			}

			// Replaces the first adornment whose alias matches, keeping its position; with no
			// match the value is appended, so the same-map check in Append applies only on that
			// path.
			set
			{
				bool found = false;
				IEnumerator enumerator;
				enumerator = this.GetEnumerator();

				while (enumerator.MoveNext())
				{
					IAdornment dataRenderer = enumerator.Current as IAdornment;
					if (dataRenderer != null && (dataRenderer.Alias == alias))
					{
						// Writing through List runs OnValidate and OnSet, so the replaced item's
						// own alias does not count as a duplicate.
						int pos = this.List.IndexOf(enumerator.Current);
						List[pos] = value;
						found = true;
						break;
					}
				}
				if (!found)
					Append(value);
			}
		}


		/// <summary>
		/// The map these adornments belong to
		/// </summary>
		public Map Map
		{
			get{ return _map;}
		}


		/// <returns></returns>
		/// <exclude/>
		public override string ToString()
		{
			StringBuilder results = new StringBuilder();
			results.AppendFormat("[Count: {0}] ", Count);

			string pattern = "{0}, ";
			for ( int i = 0; i < Count; i++)
			{
				// The last entry ends with "." instead of ", ", e.g. "[Count: 2] a, b.".
				if (i == Count-1 ) pattern = "{0}.";
				results.AppendFormat(pattern, this[i].ToString());
			}

			return results.ToString();
		}


		/// <exclude/>
		protected override void OnValidate(object value)
		{
			// CollectionBase calls this before every insert and set hook, so the later hooks can
			// assume a non-null IAdornment.
			if (value == null)
				throw new ArgumentNullException("value", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "value"));

			if (!(value is IAdornment))
				throw new InvalidCastException(TeltaTro.Engine.Session.Current.Resources.GetString("InvalidCastException", value.GetType().FullName, typeof(IAdornment).FullName));
		}


		/// <summary>
		/// oldValue is the item being replaced by a set, or null for an insert. Null or empty
		/// aliases get a generated name, duplicates throw, and Name defaults to the alias only when
		/// it is still null.
		/// </summary>
		private void OnInsert(IAdornment oldValue, IAdornment newValue)
		{
			// Set Name property on new layer if client hasn't done so
			
			// first, ensure that the alias isn't null or empty
			if (newValue.Alias != null)
			{
				if (newValue.Alias.Length > 0)
				{
					// Then, ensure that the alias is unique
					IAdornment adornmentFound = FindByAlias(newValue.Alias);
					// Compared by reference, so replacing an item with one carrying the same alias
					// is allowed.
					if (adornmentFound != null && adornmentFound != oldValue)
						throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Adornment.AliasNotUnique"));
				}
				else
				{
					newValue.Alias = GetNextName(TeltaTro.Engine.Session.Current.Resources.GetString("Adornment.Name"));
				}
			}
			else
			{
				newValue.Alias = GetNextName(TeltaTro.Engine.Session.Current.Resources.GetString("Adornment.Name"));
			}
			
			// finally, set the Name
			if (newValue.Name == null)
			{
				if (newValue.Alias != null)
				{
					newValue.Name = newValue.Alias;
				}
				else
				{
					newValue.Name = GetNextName(TeltaTro.Engine.Session.Current.Resources.GetString("Adornment.Name"));
				}
			}
		}//OnInsert
		
		
		/// <exclude/>
		protected override void OnInsert(int index, object value)
		{
			OnInsert(null, value as IAdornment);
		}
		
		
		/// <exclude/>
		protected override void OnInsertComplete(int index, object value)
		{
			OnAdded(value, index);
		}
		
		
		/// <exclude/>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			// OnRemove does nothing, so only the alias checks run before a set. Completion then
			// raises Removed and Added for the same index.
			OnRemove(index, oldValue);
			OnInsert(oldValue as IAdornment, newValue as IAdornment);
		}
		
		
		/// <exclude/>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnRemoveComplete(index, oldValue);
			OnInsertComplete(index, newValue);
		}
		
		
		/// <exclude/>
		protected override void OnRemove(int index, object value)
		{
		}
		
		
		/// <exclude/>
		protected override void OnRemoveComplete(int index, object value)
		{
			OnRemoved(value, index);
		}
		
		
		/// <exclude/>
		protected override void OnClear()
		{
			// Each item is removed through List, so Removed fires once per item, always with index
			// 0, before the base clear runs on an already empty list.
			while(Count > 0)
				List.RemoveAt(0);
		}
		
		/// <summary>
		/// Linear scan that returns the first match by string equality, or null. A null alias
		/// matches an item whose Alias is null.
		/// </summary>
		IAdornment FindByAlias(string alias)
		{
			IEnumerator enumerator;
			enumerator = this.GetEnumerator();

			while (enumerator.MoveNext())
			{
				IAdornment adornment = enumerator.Current as IAdornment;
				if (adornment != null && ( adornment.Alias == alias ))
					return (IAdornment)enumerator.Current;
			}
			return null;
		}

		/// <summary>
		/// prefix is a format string taking the counter as {0}. The counter only grows, so numbers
		/// are not reused after removals. With prefix "A{0}", the counter at 0 and A1 taken, the
		/// result is A2 and the counter ends at 2.
		/// </summary>
		string GetNextName(string prefix)
		{
			string name;
			do
			{
				name = String.Format(prefix, ++_nameCounter);
			} while (FindByAlias(name) != null);
			return name;
		}
		
		internal event CollectionEventHandler _addedEvent;

		internal event CollectionEventHandler _removedEvent;

		internal event CollectionEventHandler _movedEvent;

		/// <summary>
		/// Provides event handler to the <see cref="Adornment"/> added event
		/// </summary>
		/// <remarks>
		/// <para>You use this method event to have your .NET 
		/// assembly track the addition of 
		/// adornments to a Map collection.</para>
		/// <para>
		/// The event handler returns information about the 
		/// method's parameters in a TeltaTro.Engine.CollectionEventArgs 
		/// class.  You can use this class to find and work with 
		/// the adornment added to the collection.
		/// </para>
		/// <para>
		/// For more information on 
		/// .NET event handling, see the help topic TeltaTro.Engine.Session.Layers.<see cref="Layers.Added" />.
		/// </para>
		/// </remarks>
		public event CollectionEventHandler Added
		{
			add
			{
				this._addedEvent += value;
			}
			remove
			{
				this._addedEvent -= value;
			}
		}

		/// <summary>
		/// Provides event handler to the <see cref="Adornment"/> removed event
		/// </summary>
		/// <remarks>
		/// <para>You use this method event to have your .NET 
		/// assembly track the removal of 
		/// adornments from a Map collection.</para>
		/// <para>
		/// The event handler returns information about the 
		/// method's parameters in a TeltaTro.Engine.CollectionEventArgs 
		/// class.  You can use this class to find and work with 
		/// the adornment removed from the collection.
		/// </para>
		/// </remarks>
		public event CollectionEventHandler Removed
		{
			add
			{
				this._removedEvent += value;
			}
			remove
			{
				this._removedEvent -= value;
			}
		}

		/// <summary>
		/// Position is the index the item now occupies in the list.
		/// </summary>
		internal void OnAdded(object Item, int Position )
		{
			if (this._addedEvent != null)
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				this._addedEvent(this, args);			
			}
		}
		
		private void OnRemoved(object Item, int Position )
		{
			if (this._removedEvent != null)
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				this._removedEvent(this, args);			
			}
		}

		/// <summary>
		/// Raised only by Move, which bypasses the List hooks and so never raises Added or Removed.
		/// </summary>
		private void OnMoved(object Item, int Position )
		{
			if (this._movedEvent != null)
			{
				CollectionEventArgs args = new CollectionEventArgs(Item, Position);
				this._movedEvent(this, args);			
			}
		}		

		/// <summary>
		/// Provides event handler to the <see cref="Adornment"/> moved event
		/// </summary>
		/// <remarks>
		/// <para>Raised when an adornment is moved to another position 
		/// within the Adornments collection.</para>
		/// </remarks>
		public event CollectionEventHandler Moved
		{
			add
			{
				this._movedEvent += value;
			}
			remove
			{
				this._movedEvent -= value;
			}
		}

		#region Extensions: Append and Remove by reference

		/// <summary>
		/// Appends an adornment to the Adornments collection
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an adornment 
		/// to a Map collection.
		/// </para>
		/// <para>
		/// The order in which adornments are appended to the 
		/// collection determines the order the adornments are 
		/// drawn on the screen. The first adornment appended is 
		/// rendered at the bottom of map display. The next adornment 
		/// appended would be drawn on top of (or over top!) the 
		/// previous one.
		/// </para>
		/// </remarks>
		public int Append(IAdornment item)
		{
			// Maps are compared by alias, not by reference.
			if (item == null)
				throw new ArgumentNullException();

			if (_map.Alias != item.Map.Alias)
				throw new System.NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Adornments.FromDifferentMap"));

			// List.Add runs OnValidate and OnInsert, which may assign an alias or throw on a
			// duplicate one.
			return List.Add(item);		
		}


		/// <summary>
		/// Inserts an adornment at the specified position in 
		/// the Adornment collection.
		/// </summary>
		/// <param name="index">The position at which to insert the adornment.</param>
		/// <param name="item">The adornment to insert in the collection.</param>
		/// <remarks>
		/// <para>
		/// Adds an adornment 
		/// to a Map collection.
		/// </para>
		/// </remarks>
		public void Insert(int index, IAdornment item)
		{
			if (item == null)
				throw new ArgumentNullException();

			if (_map.Alias != item.Map.Alias)
				throw new System.NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Adornments.FromDifferentMap"));

			List.Insert(index, item);		
		}
		

		/// <summary>
		/// Removes an adornment from the Adornments collection
		/// </summary>
		/// <remarks>
		/// <para>You use this method to remove an adornment 
		/// from the Map collection.</para>
		/// <para>
		/// To reorder the adornments, consider using the <see cref="Adornments.Move"/> method.
		/// When you remove an adornment from the Adornments collection, it is no longer displayed in the map
		/// window but still exists and can be rerendered again by appending it to the collection. 
		/// </para> 
		/// </remarks>
		public void Remove(IAdornment item)
		{
			if (item == null)
				throw new ArgumentNullException();

			List.Remove(item);		
		}
		
		/// <summary>
		/// Removes an adornment from the Adornments collection
		/// </summary>
		public void Remove(string alias)
		{
			if (alias == null)
				throw new ArgumentNullException("alias", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "alias"));

			// The alias indexer returns null when nothing matches, and that case is reported as
			// ArgumentException.
			IAdornment item = this[alias];
			if (item != null)
				this.Remove(item);
			else
				throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNotFound", "alias", alias), "alias");
		}

		private void ValidateIndex(int index, String argumentName)
		{
			// Valid indices are 0 to Count - 1, so an empty collection rejects every index.
			if (index < 0 || index >= this.InnerList.Count)
				throw new ArgumentOutOfRangeException(argumentName, index, TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, this.InnerList.Count));
		}

		/// <summary>
		/// Reorders the collection by moving an Adornment from the fromIndex to the toIndex in the internal list.
		/// </summary>
		public void Move(int fromIndex, int toIndex)
		{
			// Works on InnerList, so no alias checks run and only Moved is raised. toIndex is
			// counted after the removal: Move(0, 2) on [a, b, c] gives [b, c, a].
			ValidateIndex(fromIndex, "fromIndex");
			ValidateIndex(toIndex, "toIndex");
			IAdornment t = this[fromIndex];
			InnerList.RemoveAt(fromIndex);
			InnerList.Insert(toIndex, t);
			OnMoved(t, toIndex);
		}
		

		#endregion Extensions: Append and Remove by reference
		
		#region System.Collections.IList implementation and additions

		/// <summary>
		/// Returns the zero-based index of the value specified from the Adornments collection.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The returned index is the position of the adornment in the 
		/// drawing order of the objects. Therefore, the adornment 
		/// found at IndexOf(0) is the
		/// top most of all the adornments in the collection.</para>
		/// </remarks>
		public int IndexOf( IAdornment item )
		{
			return List.IndexOf( item );
		}

		/// <summary>
		/// Determines if the item is contained in the Adornments collection.
		/// </summary>
		/// 
		/// <remarks>
		/// Returns boolean value of true or false
		/// with value parameter indicatoring what
		/// to look for in collection.
		/// </remarks>
		public bool Contains( IAdornment item )
		{
			return List.Contains( item );
		}
		#endregion System.Collections.IList implementation and additions
		#region Serialization
		/// <exclude />
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Adornments whose type is not serializable are skipped. Serializable ones must also
			// implement ISerializable. Count covers only the written items, so it matches the
			// number of Deserialize calls on the reading side.
			info.AddValue("map", _map.Alias);
			int relevantAdornmentCount = 0;
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].GetType().IsSerializable)
				{
					if (!(this[i] is ISerializable))
						throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Map.ISerializableNotImplementedError"));
					relevantAdornmentCount++;
				}
			}
			info.AddValue("Count", relevantAdornmentCount);
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream adornmentStream = new MemoryStream();
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].GetType().IsSerializable)
					formatter.Serialize(adornmentStream, this[i]);
			}
			info.AddValue("Adornments", adornmentStream);
			adornmentStream = null;
			formatter = null;
			// Deserialization is redirected to AdornmentsDeserializer, which fills the map's
			// existing collection instead of creating a new one.
			info.SetType(typeof(AdornmentsDeserializer));
		}

		/// <exclude />
		public void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Merges into the live collection in three passes. Items with unknown aliases are
			// appended, items absent from the stream are removed, and the stream order is
			// restored.
			int count = info.GetInt32("Count");
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream adornmentStream = (MemoryStream)info.GetValue("Adornments", typeof(MemoryStream));
			// The stream was left at its end after writing, so it is rewound before reading.
			adornmentStream.Position = 0;

			IAdornment[] adornments = new IAdornment[count];
			for (int i = 0; i < count; i++)
			{
				IAdornment adornment = (IAdornment)formatter.Deserialize(adornmentStream);
				if ( this[adornment.Alias] == null )
					Append(adornment);
				adornments[i] = adornment;
			}

			// Remove adornments that are no longer in the collection after deserializing
			for (int i = (Count - 1); i >= 0; i--)
			{
				bool found = false;
				IAdornment adornment1 = this[i];
				foreach (IAdornment adornment2 in adornments)
				{
					if ( adornment1 == adornment2 )
					{
						found = true;
						break;
					}
				}
				if (!found)
					Remove(adornment1);
			}

			// Reorder the adornments to reflect the deserialized ordering
			for (int i = 0; i < count; i++)
			{
				int currentIndex = IndexOf(adornments[i]);
				if (currentIndex != i)
					Move(currentIndex, i);
			}

			adornments = null;
			formatter = null;
			adornmentStream = null;
		}
		#endregion Serialization
	}//Adornments


	/// <exclude />
	[Serializable]
	internal class AdornmentsDeserializer : IObjectReference, ISerializable
	{
		protected Adornments _adornments;

		protected AdornmentsDeserializer(SerializationInfo info, StreamingContext context)
		{
			_adornments = null;
			string alias = info.GetString("map");
			Map map = Session.Current.MapFactory[alias];
			if (map != null)
				_adornments = map.Adornments;
			else
				throw new System.Runtime.Serialization.SerializationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.AdornmentMapNotFound", "(collection)", alias));

			_adornments.SetObjectData(info, context);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _adornments;
		}

		/// <summary>
		/// Writes nothing, since instances of this type only arise from deserialization.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}//AdornmentsDeserializer
}
