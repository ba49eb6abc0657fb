using System;
using System.Collections;
using System.Collections.Generic;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;

using UW = TeltaTro.UtilityWrapper;
using LDW = TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// An enumerable for all of the Labels that are present in a View.
	/// </summary>
	public sealed class Labels : ICollection
	{
		/// <summary>
		/// A Labels instance covers the labels of this one source only.
		/// </summary>
		internal Labels(LabelSource source)
		{
			_source = source;
		}

		LabelSource _source;
		/// <summary>
		/// This enumeration will return all of the <see cref="TeltaTro.Mapping.Label"/> objects for  all of the <see cref="TeltaTro.Mapping.LabelSource">sources</see> of a <see cref="TeltaTro.Mapping.Labels"/> that are visible in the current window.
		/// </summary>
		/// <returns>An enumeration of Labels</returns>
		public IEnumerator GetEnumerator()
		{
			// A single source;
			return new LabelEnumerator(_source);
		}

        /// <summary>
        /// This enumeration will return <see cref="TeltaTro.Mapping.Label"/> objects based on their selection status and the <see cref="TeltaTro.Mapping.LabelSource">sources</see> of a <see cref="TeltaTro.Mapping.Labels"/>.
        /// </summary>
        /// <param name="filter">A rule to determine how labels are included. If null all labels are included.</param>
        /// <returns>An enumeration of Labels</returns>
		public IEnumerator GetEnumerator(ILabelFilter filter)
		{
			// A single source;
			return new LabelEnumerator(_source, filter);
		}

        /// <summary>
        /// The number of Labels in the enumeration.
        /// </summary>
        /// <remarks>This method executes a <see cref="TeltaTro.Mapping.Labels.GetEnumerator()"/> to determine the number of Labels.</remarks>
        public int Count
        {
            // Each read walks the full enumeration, so the cost grows with the label count. It
            // also resets the source's shared enumeration position, as ToString does.
            get
            {
                int count = 0;
                System.Collections.IEnumerator enumerator = GetEnumerator();
                while (enumerator.MoveNext())
                    count++;
                return count;
            }
        }

		#region ICollection Members

		bool System.Collections.ICollection.IsSynchronized
		{
			get { return false; }
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return this; }
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			foreach(Label label in this)
				array.SetValue(label, index++);
		}

		#endregion
		
		/// <summary>
		/// Retrieves an enumerator of <see cref="TeltaTro.Mapping.Label"/> objects for a given key in a given source.
		/// </summary>
		/// <param name="key">Key to identify Label</param>
		/// <returns>Returns an enumerator of Labels if the key represents a valid object in a Label</returns>
		/// <remarks>If the key does not refer to a valid feature the enumerator will return null.</remarks>
		public Label[] this[Key key]
		{
			get
			{
				// Returns null, not an empty array, when the source has no internal layer or the
				// key has no cached label. Otherwise it returns a single-element array.
				if (_source.Internal != null)
				{
					LDW.mCachedLabel cachedLabel = _source.Internal.GetCachedLabel(key.Value);
					if (cachedLabel != null)
						return new Label[]{new Label(cachedLabel, _source)};
				}
				return null;
			}
		}

		/// <summary>
		/// Retrieves an enumerator of <see cref="TeltaTro.Mapping.Label"/> objects for a given features.
		/// </summary>
		/// <param name="feature">Feature to identify a Label</param>
		/// <returns>Returns an enumerator of Labels if any exists</returns>
		public Label[] this[Feature feature]
		{
			get
			{
				// A feature from a different table throws ArgumentException instead of returning
				// null.
				if (feature.Table != _source.Table)
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Labels.TablesNotEqual"));
				return this[feature.Key];
			}
		}

		/// <summary>
		/// Tests to determine if a Table contains a specific Label.
		/// </summary>
		/// <param name="key">The unique identifier for a label of interest</param>
		/// <returns>True if the key refers to a label, otherwise false.</returns>
		public bool Contains(Key key)
		{
			if (_source.Internal != null && _source.Internal.GetCachedLabel(key.Value) != null)
				return true;
			return false;
		}

		/// <summary>
		/// Tests to determine if a Table contains a specific Label.
		/// </summary>
		/// <param name="feature">The feature representing a label</param>
		/// <returns>True if the feature has a label, otherwise false.</returns>
		public bool Contains(Feature feature)
		{
			if (feature.Table != _source.Table)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Labels.TablesNotEqual"));
			return Contains(feature.Key);
		}

		/// <summary>
		/// Formats the number of Labels in the Enumeration.
		/// </summary>
		/// <returns>A string holding the count of all the Labels in the Enumeration</returns>
		public override string ToString()
		{
			return string.Format("Count={0}", Count);
		}

		/// <summary>
		/// Return Single Label according to point and tolerance Object.
		/// </summary>
		/// <param name="point">A <see cref="TeltaTro.Geometry.DPoint"/> object that serves as the point of reference.</param>
		/// <param name="csys">A <see cref="TeltaTro.Geometry.CoordSys"/> object defining the coordinate system the <see cref="TeltaTro.Geometry.DPoint"/> object describes.</param>
		/// <param name="tolerance">The <see cref="TeltaTro.Geometry.Distance"/> that a Label's point must be within the point parameter in order to be returned in the array.</param>
		/// <returns>The <see cref="TeltaTro.Mapping.Label">Label</see> nearest to <paramref name="point"/> within a given unit of measure.</returns>
		public Label[] SearchNearest(
			DPoint point,
			CoordSys csys,
			Distance tolerance)
		{
			Label retVal = null;
			// This starting value is never compared, because the first label within tolerance is
			// taken while retVal is null.
			double shortestDistanceSoFar = 0.0;
			foreach(Label l in this)
			{
				// The distance is spherical and measured in the tolerance's unit, so
				// tolerance.Value can be compared directly.
				double d = l.ReferencePosition.Anchor.Distance(new Point(csys, point) , tolerance.Unit, DistanceType.Spherical, true);
				// Labels count as in range when their distance is at most the tolerance, within a
				// float epsilon. Ties keep the first label found. Example: with tolerance 5 and
				// distances 7, 3, 2, 2, the third label is returned.
				if(UW.mDouble.Compare(d, tolerance.Value, UW.mDouble.Precision.FLOAT_EPSILON_SMALL) <= 0)
					if(retVal == null || d < shortestDistanceSoFar)
					{
						retVal = l;
						shortestDistanceSoFar = d;
					}
			}

			// Returns null, not an empty array, when nothing lies within tolerance.
			if (retVal == null)
				return null;
			return new Label[]{retVal};
		}

		/// <summary>
		/// Updates the LabelProperties rotation or angle property of a label.
		/// </summary>
		/// <param name="key">Key serialized string</param>
		/// <param name="angle">rotation angle</param>
		internal void UpdateLabelAngle(string key, double angle)
		{
			LabelProperties properties = new LabelProperties(true);
			// The attribute flag marks which property this change carries. ModifyLabel ORs it into
			// the flags of any existing entry.
			properties.Attributes |= LabelAttribute.LayoutRelativeOrientation;
			properties.Layout.UseRelativeOrientation = false;
			properties.Layout.Angle = angle;
			ModifyLabel(key, properties);
		}

		/// <summary>
		/// Updates the LabelProperties reference position for this label or anchor geometry
		/// </summary>
		/// <param name="key">Key serialized string</param>
		/// <param name="anchor">New position</param>
		internal void UpdateLabelAnchor(string key, DPoint anchor)
		{
			LabelProperties properties = new LabelProperties(true);
			properties.Attributes |= LabelAttribute.ReferencePositionGeometry;
			// The anchor is taken to be in the source table's coordinate system.
			properties.ReferencePosition.Geometry = new Point(new CoordSys(_source.Table.InternalTable.GetCSys()), anchor);
			ModifyLabel(key, properties);
		}

		/// <summary>
		/// Updates the LabelProperties visibility enabled property to false.
		/// </summary>
		/// <param name="key">Key serialized string</param>
		internal void UpdateLabelDisable(string key)
		{
			LabelProperties properties = new LabelProperties(true);
			properties.Attributes |= LabelAttribute.VisibilityEnabled;
			properties.Visibility.Enabled = false;
			ModifyLabel(key, properties);
		}

		/// <summary>
		/// Updates the LabelProperties for the unique row identifier.
		/// </summary>
		/// <param name="serializedKey">Key serialized string</param>
		/// <param name="properties">New label properties</param>
		internal void ModifyLabel(string serializedKey, LabelProperties properties)
		{
			Key key = new Key(serializedKey);
			ModifyLabel(key, properties);
		}

		/// <summary>
		/// Updates the LabelProperties for the unique row identifier.
		/// </summary>
		/// <param name="feature">Feature representing label's position.</param>
		/// <param name="properties">New label properties</param>
		public void ModifyLabel(Feature feature, LabelProperties properties)
		{
			ModifyLabel(feature.Key, properties);
		}

		/// <summary>
		/// Updates the LabelProperties for the unique row identifier.
		/// </summary>
		/// <param name="key">Key unique row identifier.</param>
		/// <param name="properties">New label properties</param>
		public void ModifyLabel(Key key, LabelProperties properties)
		{
			SelectionLabelModifier selMod = null;
			// The first visible SelectionLabelModifier is reused. If none exists, one is appended,
			// so later calls collect their edits in that same modifier.
			IEnumerator itr = _source.Modifiers.GetEnumerator(LabelModifierFilterFactory.FilterAnd(LabelModifierFilterFactory.FilterVisible(true),
				LabelModifierFilterFactory.FilterByType(new System.Type[]{typeof(SelectionLabelModifier)})));
			if (itr.MoveNext())
				selMod = itr.Current as SelectionLabelModifier;
			else
			{
				selMod = new SelectionLabelModifier();
				_source.Modifiers.Append(selMod);
			}

			// A new key gets the properties as given. An existing entry has the new values applied
			// and its flags ORed, so attributes set by earlier edits stay set.
			if (!selMod.Properties.Contains(key))
				selMod.Properties.Add(key, properties);
			else
			{
				selMod.Properties[key].Apply(properties);
				selMod.Properties[key].Attributes |= properties.Attributes;
			}
		}

		#region LabelEnumerator
		sealed class LabelEnumerator : IEnumerator
		{
			LabelSource _source;
			ILabelFilter _filter;
			Label _current;
			
			/// <summary>
			/// Generates a Label enumerator.
			/// </summary>
			internal LabelEnumerator(LabelSource source) : this(source, null)
			{
			}

			/// <summary>
			/// Generates a Label enumerator.
			/// </summary>
			internal LabelEnumerator(LabelSource source, ILabelFilter filter)
			{
				_source = source;
				_filter = filter;
				// The cursor lives in the source's internal object, not in this enumerator.
				// Creating another enumerator on the same source, including through Count,
				// restarts any enumeration already in progress.
				if (_source.Internal != null)
					_source.Internal.ResetCachedLabelEnumeration();
			}

			#region IEnumerator Members

			object IEnumerator.Current
			{
				get
				{
					return _current;
				}
			}

			bool IEnumerator.MoveNext()
			{
				if (_source.Internal != null)
				{
					LDW.mCachedLabel cachedLabel = null;
					// Labels the filter rejects are skipped. The loop ends at the first accepted
					// label or when the cache is exhausted.
					while ((cachedLabel = _source.Internal.GetNextCachedLabel()) != null)
					{
						Label label = new Label(cachedLabel, _source);
						if (_filter == null || _filter.Include(label))
						{
							_current = label;
							return true;
						}
					}
				}
				// After the end, Current is null.
				_current = null;
				return false;
			}

			void IEnumerator.Reset()
			{
				if (_source.Internal != null)
					_source.Internal.ResetCachedLabelEnumeration();
			}

			#endregion
		}
		#endregion LabelEnumerator
	}
}
