using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TeltaTro.Engine;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Provides a collection of LegendFrames within the Legend.
	/// </summary>
	[Serializable]
	public sealed class LegendFrames : CollectionBase, ISerializable
	{
		#region Implementation

		/// <summary>
		/// Only ever increases, so generated aliases are not reused even after frames are removed.
		/// </summary>
		int _nameCounter = 0;
		Legend _legend = null;

		internal LegendFrames(Legend legend)
		{
			_legend = legend;
		}

		/// <summary>
		/// Use this to get a string representation of the legend frames contained within this collection.
		/// </summary>
		/// <returns>A string representaiton of the legend frames contained within this collection </returns>
		public override string ToString()
		{
			string s = "";
			for (int x = 0; x < this.Count; x++)
			{
				LegendFrame legendFrame = List[x] as LegendFrame;
				s += legendFrame.ToString();
				if (x < (this.Count - 1))
					s = s + ", ";
			}
			return s;
		}

		#region Collection Events

		/// <summary>
		/// This event is raised after a legend frame is added to the collection.
		/// </summary>
		public event CollectionEventHandler Added;

		/// <summary>
		/// This event is raised after a legend frame is removed from the collection.
		/// </summary>
		public event CollectionEventHandler Removed;

		/// <summary>
		/// This event is raised after a legend frame is moved within the collection.
		/// </summary>
		public event CollectionEventHandler Moved;

		/// <summary>
		/// Internal so that owners can raise Added without going through an insert.
		/// </summary>
		internal void OnAdded(object Item, int Position)
		{
			if (Added != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);
				Added(this, e);
			}
		}

		private void OnRemoved(object Item, int Position)
		{
			if (Removed != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);
				Removed(this, e);
			}
		}

		private void OnMoved(object Item, int Position)
		{
			if (Moved != null)
			{
				CollectionEventArgs e = new CollectionEventArgs(Item, Position);
				Moved(this, e);
			}
		}

		#endregion

		#region CollectionBase Methods

		// Ensure the value is a LegendFrame
		protected override void OnValidate(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value",Session.Current.Resources.GetString("ArgumentNullException",new object[]{"value"}));
			if(!(value is LegendFrame))
				throw new System.InvalidCastException(Session.Current.Resources.GetString("InvalidCastException",new object[]{value.GetType().FullName,typeof(LegendFrame).FullName}));
		}

		// Assign the name and alias to the Legend
		protected override void OnInsert(int index, object value)
		{
			// Check if there is already a frame with the same alias
			LegendFrame legendFrame = value as LegendFrame;
			// Aliases compare without regard to case, so "Frame1" and "frame1" clash.
			if (legendFrame.Alias != null && this[legendFrame.Alias] != null)
			{
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Engine.LegendFrame.AliasNotUnique"));
			}

			// Assign the frame name
			if (legendFrame.Alias == null)
				legendFrame.Alias = GetNextName(Session.Current.Resources.GetString("LegendFrame.Name"));

			// Assign the display name
			if (legendFrame.Name == null)
				legendFrame.Name = legendFrame.Alias;

			// Set here rather than in Append or Insert so that every path into the list, including
			// the indexer setter, attaches the frame to this collection and legend.
			legendFrame._parent = this;
			legendFrame.ParentLegend = _legend;
		}

		internal string GetNextName(string prefix)
		{
			string alias = null;
			// Skips counter values whose alias a frame already holds, such as one the caller named
			// explicitly.
			do
			{
				alias = string.Format(prefix, ++_nameCounter);
			} while (FindLegendFrameByAlias(alias) != null);
			return alias;
		}

		private LegendFrame FindLegendFrameByAlias(string alias)
		{
			foreach(LegendFrame frame in this.List)
				if (string.Compare(frame.Alias, alias, true) == 0)
					return frame;
			return null;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			// Layout is recomputed before listeners hear of the change, so handlers see frames in
			// their final positions.
			_legend.PositionFrames();
			OnAdded(value, index);
		}

		/// <summary>
		/// A replacement is handled as an insert followed by a removal, so the new frame is checked
		/// and attached before the old one releases its resources; a refused frame leaves the old
		/// one as it was.
		/// </summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			OnInsert(index, newValue);
			OnRemove(index, oldValue);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnRemoveComplete(index, oldValue);
			OnInsertComplete(index, newValue);
		}

		/// <summary>
		/// Resources are released before the frame leaves the list; a removed frame should not be
		/// used again.
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			LegendFrame legendFrame = value as LegendFrame;
			legendFrame.ReleaseResources();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			_legend.PositionFrames();
			OnRemoved(value, index);
		}

		/// <summary>
		/// Removes frames one at a time through List so that every frame runs OnRemove and raises
		/// Removed, which a bulk clear would skip.
		/// </summary>
		protected override void OnClear()
		{
			while (this.Count > 0)
				List.RemoveAt(0);
		}
		#endregion

		private void ValidateIndex(int index, string argumentName)
		{
			// Only existing positions are accepted, so Move cannot be used to append at Count.
			if (index < 0 || index >= InnerList.Count)
			{
				throw new System.ArgumentOutOfRangeException(argumentName, index,
					Session.Current.Resources.GetString(
					"ArgumentOutOfRangeException", new object[]  
                    {argumentName, index, 0, InnerList.Count }));
			}
		}

		#endregion

		/// <summary>
		/// The name index property for the LegendFrames collection.
		/// </summary>
		/// <param name="index">The integer index value</param>
		/// <returns>The LegendFrame at the specified index</returns>
		public LegendFrame this[int index]
		{
			get
			{
				return (LegendFrame)this.List[index];
			}
		}

		/// <summary>
		/// The name index property for the LegendFrames collection.
		/// </summary>
		/// <param name="index">The name index value as a string</param>
		/// <returns>The LegendFrame with the specified name</returns>
		public LegendFrame this[string index]
		{
			get
			{
				if (index == null) return null;

				foreach(Object o in List)
				{    
					LegendFrame l = o as LegendFrame;
					if (l != null)
					{
						// Check if the alias is the same.
						if(string.Compare(l.Alias, index, true) == 0) return l;
					}
				}	
				return null;
			}
		}

		///<overloads>
		///<summary>
		/// Gets a collection of LegendFrames.
		///</summary>
		///<param name="theme">The Theme that the LegendFrame is associated with.</param>
		///<returns>The LegendFrame that is associated with the specified ITheme, or a null reference
		///(Nothing in Visual Basic) if a LegendFrame cannot be found.</returns> 
		///</overloads>
		/// <exclude/>
		public LegendFrame this[ITheme theme]
		{
			get
			{
				if (theme == null) return null;
				foreach(Object o in List)
				{    
					ThemeLegendFrame l = o as ThemeLegendFrame;
					if (l != null)
					{
						// Check if the theme is the same.
						if(l.Theme == theme) return l;
					}
				}	
				return null;
			}
		}

		/// <summary>
		/// Gets a collection of LegendFrames.
		/// </summary>
		/// <param name="layer">The feature layer that the LegendFrame is associated with.</param>
		/// <returns>The LegendFrame that is associated with the specified FeatureLayer, or a null reference
		/// (Nothing in Visual Basic) if a LegendFrame cannot be found.</returns> 
		public LegendFrame this[FeatureLayer layer]
		{
			get
			{
				if (layer == null) return null;
				foreach(Object o in List)
				{    
					CartographicLegendFrame l = o as CartographicLegendFrame;
					if (l != null)
					{
						// Check if the layer alias is the same.
						if(string.Compare(l.Layer.Alias, layer.Alias, true) == 0) return l;
					}
				}	
				return null;
			}
		}

		/// <summary>
		/// Appends a specific LegendFrame into a LegendFrames collection.
		/// </summary>
		/// <param name="frame">A LegendFrame object</param>
		/// <returns>A zero-based index value indicating the position where the frame was added.</returns>
		public int Append(LegendFrame frame)
		{
			// Theme and layer frames register for removal before they are added; this happens
			// before OnInsert checks the alias, so a rejected frame stays subscribed.
			if (frame == null) throw new ArgumentNullException("frame");
			SubscribeToRemoveEvents(frame);
			return this.List.Add(frame);
		}

		/// <summary>
		/// Inserts a specific LegendFrame into a Legend at a specified position. 
		/// </summary>
		/// <param name="index">Zero-based index value of where to insert the LegendFrame.</param>
		/// <param name="frame">The LegendFrame to insert.</param>
		public void Insert(int index, LegendFrame frame)
		{
			if (frame == null) throw new ArgumentNullException("frame");
			SubscribeToRemoveEvents(frame);
			this.List.Insert(index, frame);
		}

		/// <summary>
		/// Changes the position of a frame by moving it from one index location to another.
		/// </summary>
		/// <param name="fromIndex">Current frame index value.</param>
		/// <param name="toIndex">New frame index value.</param>
		public void Move(int fromIndex, int toIndex)
		{
			ValidateIndex(fromIndex, "fromIndex");
			ValidateIndex(toIndex, "toIndex");
			LegendFrame tmpFrame = this[fromIndex];
			// Writes to InnerList directly, so no insert or remove hooks run and only Moved is
			// raised.
			InnerList.RemoveAt(fromIndex);
			InnerList.Insert(toIndex, tmpFrame);
			OnMoved(tmpFrame, toIndex);
		}

		/// <summary>
		/// Remove a LegendFrame from the collection.
		/// </summary>
		/// <param name="frame">The LegendFrame to remove from the collection</param>
		public void Remove(LegendFrame frame)
		{
			if (frame == null) throw new ArgumentNullException("frame");
			List.Remove(frame);
		}

		/// <summary>
		/// Remove a LegendFrame from the collection
		/// </summary>
		/// <param name="alias">A reference to a LegendFrame by its alias that will be removed from the collection</param>
		public void Remove(string alias)
		{
			if (alias == null)
			{
				throw new ArgumentNullException("alias",Session.Current.Resources.GetString("ArgumentNullException",new object[]{"alias"}));
			}

			LegendFrame legendFrame = this[alias];
			if (legendFrame != null)
			{
				Remove(legendFrame);
			}
			else
			{
				throw new System.ArgumentException("alias"
					,Session.Current.Resources.GetString("ArgumentNotFound",new object[]{"alias",alias}));
			}
		}

		/// <summary>
		/// Gets the index of a specific LegendFrame within the collection.
		/// </summary>
		/// <param name="frame">The LegendFrame to find</param>
		/// <returns>Zero-based index of the LegendFrame. If the item is not in the collection, -1 is returned</returns>
		public int IndexOf(LegendFrame frame) { return this.List.IndexOf(frame); }

		/// <summary>
		/// Returns a value indicating whether the collection contains a specific LegendFrame.
		/// </summary>
		/// <param name="frame">A reference to a LegendFrame to find</param>
		/// <returns>true if the LegendFrame of this method is in the collection</returns>
		public bool Contains(LegendFrame frame) { return this.List.Contains(frame); }

		/// <summary>
		/// Only Append and Insert subscribe; a frame set through the indexer is not removed when
		/// its theme or layer goes away.
		/// </summary>
		void SubscribeToRemoveEvents(LegendFrame frame)
		{
			if (frame is ThemeLegendFrame)
			{
				// Cause the theme frame to be removed when the theme is removed
				(frame as ThemeLegendFrame).Theme.Removed += new ThemeRemovedEventHandler(LegendFrames_ThemeRemoved);
			}
			else if (frame is CartographicLegendFrame)
			{
				// Cause the cartographic frame to be removed when the layer is removed
				(frame as CartographicLegendFrame).Layer.Removed += new System.EventHandler(LegendFrames_LayerRemoved);
			}
		}

		/// <summary>
		/// Finds the frame by its theme instance, so a theme with no frame here is ignored.
		/// </summary>
		private void LegendFrames_ThemeRemoved(object sender, EventArgs e)
		{
			LegendFrame frame = this[sender as ITheme];
			if (frame != null)
			{
				Remove(frame);
			}
		}

		private void LegendFrames_LayerRemoved(object sender, EventArgs e)
		{
			LegendFrame frame = this[sender as FeatureLayer];
			if (frame != null)
			{
				Remove(frame);
			}
		}

		#region ISerializable

		/// <summary>
		/// Stores the legend frames in the serialization stream.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Store the reference to the legend
			info.AddValue("MapAlias", _legend.Map.Alias);
			// Frames are saved together with the identity of their owning legend so the
			// deserializer can bind back to the live collection.
			info.AddValue("LegendAlias", _legend.Alias);

			// Serialize all the frames in this collection
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();
			int count = this.Count;
			info.AddValue("Count", count);
			for (int i = 0; i < count; i++)
			{
				// Each frame is written into one shared stream; Count tells the reader how many to
				// take back out.
				formatter.Serialize(ms, this[i]);
			}
			info.AddValue("LegendFrames", ms);
			ms = null;
			formatter = null;

			// Specify the deserializer
			info.SetType(typeof(LegendFramesDeserializer));
		}

		/// <summary>
		/// Restores the legend frames from the serialization stream.
		/// </summary>
		public void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Create all the frames
			int count = info.GetInt32("Count");
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream ms = (MemoryStream)info.GetValue("LegendFrames", typeof(MemoryStream));
			ms.Position = 0;
			LegendFrame[] frames = new LegendFrame[count];
			for (int i = 0; i < count; i++)
			{
				// Custom frames resolve to instances already placed in this legend, so the checks
				// below compare by reference.
				LegendFrame frame = (LegendFrame)formatter.Deserialize(ms);
				frames[i] = frame;
			}

			// Remove any frames that don't appear in the deserialized collection
			for (int i = this.Count - 1; i >= 0; i--)
			{
				LegendFrame frame = this[i];
				bool found = false;
				foreach (LegendFrame f in frames)
				{
					if (frame == f)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					Remove(frame);
				}
			}

			// Make the frames appear in the correct order
			for (int i = 0; i < count; i++)
			{
				// A frame that is absent gives -1, and ValidateIndex then throws.
				int pos = this.IndexOf(frames[i]);
				if (pos != i)
					Move(pos, i);
			}

			frames = null;
			ms = null;
			formatter = null;
		}
		#endregion
	}
}
