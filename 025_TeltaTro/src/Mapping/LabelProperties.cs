/*
 * Holds one set of label settings (priority, visibility, caption, text style, layout, callout line
 * and reference position) and reports each change through the Changed event, tagged with the
 * LabelAttribute flag of the setting that moved. The interface properties Priority, Visibility,
 * Layout, CalloutLine, ReferencePosition and BaseSize all return this same object, so every
 * explicit interface setter writes the shared fields below and raises Changed. The Attributes mask
 * selects which settings Apply copies from one instance into another, and Clone relies on Apply by
 * turning every flag on for the copy. SetFrom and GetTo move the values to and from the
 * mLabelProperties wrapper, and the serialization members write and restore the same fields by
 * key.
 */
using System;
using System.Runtime.Serialization;
using TeltaTro.Geometry;
using TeltaTro.Text;
using TeltaTro.Styles;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A label property instance represents label properties, such as visibility,
	/// priority and style. A label property instance can be attached to a <see cref="LabelSource"/>
	/// for an association between a label source and a specific label property.
	/// </summary>
	[Serializable]
	public sealed class LabelProperties : ISparseLabelProperties, ILabelProperties, ITextProperties, ICloneable,
		IBaseSize, ILayout, IMultiLineLayout, ICalloutLine, IReferencePosition,
		ILabelVisibilityConstraint, IVisibilityConstraint, ILabelPriority, ISerializable
	{
		/// <summary>
		/// Creates a label property instance with the default settings.
		/// </summary>
		public LabelProperties() : this(false)
		{ /* Chain */ }

        /// <summary>
        /// Internal constructor that optionally applies the defaults of the interactive label tool.
        /// </summary>
        /// <param name="toolDefaults">
        /// If true the label properties will emulate the setting made in the
        /// interactive tool interface:
        /// PriorityMinor, PriorityMajor, VisibilityEnabled, VisibilityRangeEnabled,
        /// VisibilityRange, VisibilityAllowOverlap, VisibilityAllowDuplicates and
        /// VisibilityAllowOutOfView.
        /// </param>
        internal LabelProperties(bool toolDefaults)
        {
            // Add label properties event handler
            _style.Changed += OnStyleChanged;

            // When toolDefaults is set, the values below go through the normal setters, but no
            // listener can be attached to Changed yet, so the OnChanged calls they make have no
            // effect.
            if (toolDefaults)
            {
                // The mask is replaced, not combined: after this line only these eight flags are
                // set, so an Apply from this instance copies priorities and visibility settings
                // and nothing else.
                Attributes = LabelAttribute.PriorityMinor | LabelAttribute.PriorityMajor | LabelAttribute.VisibilityEnabled |
                    LabelAttribute.VisibilityRangeEnabled | LabelAttribute.VisibilityRange | LabelAttribute.VisibilityAllowOverlap |
                    LabelAttribute.VisibilityAllowDuplicates | LabelAttribute.VisibilityAllowOutOfView;

                // The priority is stored as text, here "2147483647"; GetTo later turns it back
                // into an int with int.Parse.
                Priority.Major = int.MaxValue.ToString();
                Priority.Minor = int.MaxValue.ToString();
                // Visibility constraint.
                Visibility.Enabled = true;
                Visibility.VisibleRangeEnabled = false;
                Visibility.AllowDuplicates = true;
                Visibility.AllowOverlap = true;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates which attributes have been modified. 
        /// The property can be bit-mapped with one or more LabelAttribute enumeration elements.
        /// </summary>
        public LabelAttribute Attributes
        {
            get
            {
                return _attributes;
            }
            set
            {
                // Only the low 22 bits may be set: a negative value (bit 31) or any bit from 22 to
                // 31 throws. For example, 0x00400000 sets bit 22 and is rejected, while 0x003FFFFF
                // passes.
                if (((int)value < 0) || ((uint)value & 0xFFC00000) > 0)
                {
                    throw new ArgumentOutOfRangeException("Attributes");
                }
                // Changing the mask changes no stored setting, so the event carries
                // LabelAttribute.None rather than the flags that were switched.
                _attributes = value;

                // Raises the LabelProperties.Changed event.
                OnChanged(LabelAttribute.None);
            }
        }

        /// <summary>
        /// This method turns on all attributes.
        /// </summary>
        public void SetApplyAll()
        {
            // Besides the label mask, the font and callout line styles have masks of their own.
            // Each is switched on only when that style object exists.
            Attributes = LabelAttribute.All;
            
            if (Style.Font != null)
            {
                Style.Font.SetApplyAll();
            }
            if (Style.CalloutLine != null)
            {
                Style.CalloutLine.SetApplyAll();
            }
        }

        /// <summary>
        /// This method turns off all attributes.
        /// </summary>
        public void SetApplyNone()
        {
            // This mirrors SetApplyAll: the label mask and any existing font and callout line
            // style masks are all cleared.
            Attributes = LabelAttribute.None;

            if (Style.Font != null)
            {
                Style.Font.SetApplyNone();
            }
            if (Style.CalloutLine != null)
            {
                Style.CalloutLine.SetApplyNone();
            }
        }
        
        /// <summary>
        /// This method checks if the attributes are contained in the label property.
        /// </summary>
        /// <param name="attributes">the attributes to check for</param>
        public bool CheckAttributes(LabelAttribute attributes)
        {
            // The check is true when any of the given flags is set, not all of them. With a mask
            // of PriorityMinor, checking PriorityMinor | PriorityMajor returns true, and checking
            // LabelAttribute.None always returns false.
            return ((_attributes & attributes) != 0);
        }

        /// <summary>
        /// This method applies a label property to another label property.
        /// </summary>
        /// <param name="properties">the label property to apply</param>
        public void Apply(LabelProperties properties)
        {
            // Check the parameters
            if (properties == null)
            {
                // A null source is rejected before anything is read. A source whose mask is zero
                // changes nothing and raises no event.
                throw new ArgumentNullException("properties");
            }

            // Only do the work if there are some attributes to apply
            if (properties.Attributes != 0)
            {
                // Copy all the attributes that the apply label properties
                // have enabled in their Attribute-property.
                if ((properties.Attributes & LabelAttribute.PriorityMinor) > 0)
                    _priorityMinor = properties._priorityMinor;

                // Every test reads the source's mask, not this instance's. Values are written
                // straight to the fields, so the setters' checks and per-setting events are
                // skipped, and a single Changed carrying the source mask is raised at the end.
                if ((properties.Attributes & LabelAttribute.PriorityMajor) > 0)
                    _priorityMajor = properties._priorityMajor;

                if ((properties.Attributes & LabelAttribute.VisibilityEnabled) > 0)
                    _enabled = properties._enabled;

                if ((properties.Attributes & LabelAttribute.VisibilityRangeEnabled) > 0)
                    _visibleRangeEnabled = properties._visibleRangeEnabled;

                if ((properties.Attributes & LabelAttribute.VisibilityRange) > 0)
                    _visibleRange = properties._visibleRange;

                if ((properties.Attributes & LabelAttribute.VisibilityAllowOverlap) > 0)
                    _allowOverlap = properties._allowOverlap;

                if ((properties.Attributes & LabelAttribute.VisibilityAllowDuplicates) > 0)
                    _allowDuplicates = properties._allowDuplicates;

                if ((properties.Attributes & LabelAttribute.VisibilityAllowOutOfView) > 0)
                    _allowOutOfView = properties._allowOutOfView;

                // The style is merged into the existing TextStyle object rather than replaced, so
                // the Changed subscription made in the constructor stays attached to it.
                if ((properties.Attributes & LabelAttribute.Style) > 0)
                    _style.ApplyStyle(properties._style);

                // We only copy the referenece position here.
                // The other attribute is handled in LabelSource.
                if ((properties.Attributes & LabelAttribute.ReferencePositionGeometry) > 0)
                    _geometry = properties._geometry;

                // We do not copy ReferencePositionRecalculate since it should always be out of view.
                // We do not copy ReferencePositionAnchor since it can not be set.

                if ((properties.Attributes & LabelAttribute.CalloutLineUse) > 0)
                    _useCalloutLine = properties._useCalloutLine;

                if ((properties.Attributes & LabelAttribute.CalloutLineType) > 0)
                    _calloutLineType = properties._calloutLineType;

                if ((properties.Attributes & LabelAttribute.CalloutLineTarget) > 0)
                    _calloutLineTarget = properties._calloutLineTarget;

                if ((properties.Attributes & LabelAttribute.LayoutOffset) > 0)
                    _offset = properties._offset;

                if ((properties.Attributes & LabelAttribute.LayoutAlignment) > 0)
                    _alignment = properties._alignment;

                // Relative orientation, its mode and the angle travel together under one flag.
                // This matches the setters of all three, which raise the same
                // LayoutRelativeOrientation flag.
                if ((properties.Attributes & LabelAttribute.LayoutRelativeOrientation) > 0)
                {
                    _useRelativeOrientation = properties._useRelativeOrientation;
                    _relativeOrientation = properties._relativeOrientation;
                    _angle = properties._angle;
                }

                if ((properties.Attributes & LabelAttribute.LayoutMultiLineJustification) > 0)
                    _justification = properties._justification;

                if ((properties.Attributes & LabelAttribute.LayoutMultiLineSpacing) > 0)
                    _spacing = properties._spacing;

                if ((properties.Attributes & LabelAttribute.Caption) > 0)
                    _caption = properties._caption;

                // Raises the LabelProperties.Changed event.
                OnChanged(properties.Attributes);
            }
        }

        /// <summary>
        /// This method clones the label property.
        /// </summary>
        /// <returns>an independent copy of the label property</returns>
        public object Clone()
        {
            // Create a new label property instance.
            LabelProperties clone = new LabelProperties();

            // Remember all the attributes.
            LabelAttribute srcAttributes = this._attributes;
            // A clone is made by applying this instance to a fresh default instance with every
            // mask temporarily on, then putting the masks back. Both the callout line and font
            // styles are dereferenced here, so they must be non-null.
            TeltaTro.Styles.StyleAttributes.LineAttributes srcLineAttributes = this._style.CalloutLine.Attributes;
            TeltaTro.Styles.StyleAttributes.FontAttributes srcFontAttributes = this._style.Font.Attributes;

            // Assign all the attributes.
            this._attributes = LabelAttribute.All;
            // Turning on the style sub-masks as well makes ApplyStyle carry every font and line
            // setting, not only those the current masks select.
            this._style.CalloutLine.SetApplyAll();
            this._style.Font.SetApplyAll();

            // Apply this label property to the clone
            clone.Apply(this);

            // Restore attributes
            clone._attributes = this._attributes = srcAttributes;
            // Clone and source both end up with the source's original masks. The clone's masks are
            // set last, because Apply copied only values, not masks.
            clone.Style.CalloutLine.Attributes = this._style.CalloutLine.Attributes = srcLineAttributes;
            clone.Style.Font.Attributes = this._style.Font.Attributes = srcFontAttributes;

            // Geometry and callout target are copied by reference in Apply, so the clone shares
            // those objects with this instance.
            return clone;
        }

		/// <summary>
		/// Gets the reference position interface.
		/// </summary>
        public IReferencePosition ReferencePosition
        {
            // Each interface view is this same object, so the explicit interface members below can
            // be reached only through these properties or a cast.
            get { return this; }
        }
        
        /// <summary>
		/// Get/set the text style of the label property.
		/// </summary>
        public TextStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                // The comparison is by reference. Assigning the current style again does nothing,
                // while any other value moves the change subscription and raises Style.
                if (_style != value)
                {
                    // Remove old label properties event handler
                    _style.Changed -= OnStyleChanged;

                    // The new value must be non-null, because the handler is attached to it right
                    // after the assignment. Detaching first means changes to the old style are no
                    // longer relayed.
                    _style = value;
                    
                    // Add new label properties event handler
                    _style.Changed += OnStyleChanged;

                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.Style);
                }
            }
        }
        
        /// <summary>
		/// Gets the visibility constraint interface.
		/// </summary>
        public ILabelVisibilityConstraint Visibility
        {
            get { return this; }
        }

        /// <summary>
		/// Gets the priority interface.
		/// </summary>
        public ILabelPriority Priority
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the caption of the label property.
        /// </summary>
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                // string.Compare treats two nulls as equal and null as less than any string, so
                // null to null raises nothing, while null to "" counts as a change.
                if (string.Compare(_caption, value) != 0)
                {
                    _caption = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.Caption);
                }
            }
        }

		/// <summary>
		/// Gets the base size interface.
		/// </summary>
		public IBaseSize BaseSize
        {
            get { return this; }
        }

		/// <summary>
		/// Gets the layout interface.
		/// </summary>
        public ILayout Layout
        {
            get { return this; }
        }

		/// <summary>
		/// Gets the callout line interface.
		/// </summary>
        public ICalloutLine CalloutLine
        {
            get { return this; }
        }

        #region IBaseSize Interface

        /// <summary>
        /// This class keeps no scale: only false can be written, so callers can write the default
        /// back but cannot turn scaling on.
        /// </summary>
        bool IBaseSize.UseScale
        {
            get
            {
                return false;
            }
            set
            {
                if (value)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Scale is fixed at 0, and any other value is refused.
        /// </summary>
        double IBaseSize.Scale
        {
            get
            {
                return 0;
            }
            set
            {
                if (value != 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region ILayout Interface

        int ILayout.Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                // The range check runs only when the value differs from the stored one. The limits
                // come from LabelSource, and an equal value returns without a check or an event.
                if (_offset != value)
                {
                    if (value < LabelSource.OffsetMinValue ||
                        value > LabelSource.OffsetMaxValue)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _offset = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutOffset);
                }
            }
        }
        
        Alignment ILayout.Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                // Enum.IsDefined accepts only named members, so an integer cast to Alignment that
                // matches no member throws.
                if (_alignment != value)
                {
                    // Check for valid value. Throws an exception if in error.
                    if (!Enum.IsDefined(typeof(Alignment), value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _alignment = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutAlignment);
                }
            }
        }
        
        /// <summary>
        /// UseRelativeOrientation, Angle and RelativeOrientation all report
        /// LayoutRelativeOrientation, so a listener cannot tell which of the three changed.
        /// </summary>
        bool ILayout.UseRelativeOrientation
        {
            get
            {
                return _useRelativeOrientation;
            }
            set
            {
                if (_useRelativeOrientation != value)
                {
                    _useRelativeOrientation = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutRelativeOrientation);
                }
            }
        }

        double ILayout.Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                if (_angle != value)
                {
                    _angle = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutRelativeOrientation);
                }
            }
        }

        /// <summary>
        /// Only named members are accepted, with the same check as Alignment.
        /// </summary>
        RelativeOrientation ILayout.RelativeOrientation
        {
            get
            {
                return _relativeOrientation;
            }
            set
            {
                if (_relativeOrientation != value)
                {
                    // Check for valid value. Throws an exception if in error.
                    if (!Enum.IsDefined(typeof(RelativeOrientation), value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _relativeOrientation = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutRelativeOrientation);
                }
            }
        }
        
        IMultiLineLayout ILayout.MultiLine
        {
            get { return this; }
        }

        #endregion

        #region IMultiLineLayout Interface

        /// <summary>
        /// This view always reports single-line text, yet Justification and Spacing are still
        /// stored, copied by Apply and serialized.
        /// </summary>
        bool IMultiLineLayout.IsMultiLine
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only named Justification members are accepted, and only a differing value is checked and
        /// stored.
        /// </summary>
        Justification IMultiLineLayout.Justification
        {
            get
            {
                return _justification;
            }
            set
            {
                if (_justification != value)
                {
                    // Check for valid value. Throws an exception if in error.
                    if (!Enum.IsDefined(typeof(Justification), value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _justification = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutMultiLineJustification);
                }
            }
        }

        Spacing IMultiLineLayout.Spacing
        {
            get
            {
                return _spacing;
            }
            set
            {
                if (_spacing != value)
                {
                    // Check for valid value. Throws an exception if in error.
                    if (!Enum.IsDefined(typeof(Spacing), value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _spacing = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.LayoutMultiLineSpacing);
                }
            }
        }

        #endregion

        #region ICalloutLine Interface

        /// <summary>
        /// The flag is stored as given. GetTo maps false to LI_NONE regardless of the line type.
        /// </summary>
        bool ICalloutLine.Use
        {
            get
            {
                return _useCalloutLine;
            }
            set
            {
                if (_useCalloutLine != value)
                {
                    _useCalloutLine = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.CalloutLineUse);
                }
            }
        }

        CalloutLineType ICalloutLine.Type
        {
            get
            {
                return _calloutLineType;
            }
            set
            {
                if (_calloutLineType != value)
                {
                    // Check for valid value. Throws an exception if in error.
                    if (!Enum.IsDefined(typeof(CalloutLineType), value))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _calloutLineType = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.CalloutLineType);
                }
            }
        }

        /// <summary>
        /// The event is raised on a change of reference, so a new Point at the same coordinates
        /// still counts as a change.
        /// </summary>
        Point ICalloutLine.Target
        {
            get
            {
                return _calloutLineTarget;
            }
            set
            {
                // Points are compared by reference, not by coordinates.
                if (!ReferenceEquals(_calloutLineTarget, value))
                {
                    _calloutLineTarget = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.CalloutLineTarget);
                }
            }
        }

        #endregion

        #region IReferencePosition Interface

        /// <summary>
        /// Same reference rule as the callout target. Anchor is derived from this geometry.
        /// </summary>
        FeatureGeometry IReferencePosition.Geometry
        {
            get
            {
                return _geometry;
            }
            set
            {
                if (!ReferenceEquals(_geometry, value))
                {
                    _geometry = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.ReferencePositionGeometry);
                }
            }
        }

        /// <summary>
        /// Recalculation is fixed at OutOfView. Only that value may be written, so GetTo's
        /// AllowOutOfView test always sees OutOfView.
        /// </summary>
        RecalculateReferencePosition IReferencePosition.Recalculate
        {
            get
            {
                return RecalculateReferencePosition.OutOfView;
            }
            set
            {
                // Read-only property not in use here.
                if (value != RecalculateReferencePosition.OutOfView)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Anchor has no stored value. Each read builds a new Point at the geometry's centroid in
        /// the geometry's coordinate system, or returns null when there is no geometry.
        /// </summary>
        Point IReferencePosition.Anchor
        {
            get
            {
                if (_geometry != null)
                {
                    return new Point(_geometry.CoordSys, _geometry.Centroid);
                }
                return null;
            }
        }

        /// <summary>
        /// The line interval is fixed at 0, and any other value throws.
        /// </summary>
        double IReferencePosition.LineInterval
        {
            get
            {
                return 0;
            }
            set
            {
                // Read-only property not in use here.
                if (value != 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region IVisibilityConstraint Interface

        /// <summary>
        /// Each visibility setter stores and reports its own flag only when the value differs.
        /// </summary>
        bool IVisibilityConstraint.Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.VisibilityEnabled);
                }
            }
        }

        bool IVisibilityConstraint.VisibleRangeEnabled
        {
            get
            {
                return _visibleRangeEnabled;
            }
            set
            {
                if (_visibleRangeEnabled != value)
                {
                    _visibleRangeEnabled = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.VisibilityRangeEnabled);
                }
            }
        }

        /// <summary>
        /// The comparison uses VisibleRange's own equality. Enabling the range is a separate
        /// setting in VisibleRangeEnabled.
        /// </summary>
        VisibleRange IVisibilityConstraint.VisibleRange
        {
            get
            {
                return _visibleRange;
            }
            set
            {
                if (_visibleRange != value)
                {
                    _visibleRange = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.VisibilityRange);
                }
            }
        }

        #endregion

        #region ILabelVisibilityConstraint Interface

        /// <summary>
        /// Overlap, duplicates and out-of-view each map to one flag and to the matching field in
        /// the wrapper.
        /// </summary>
        bool ILabelVisibilityConstraint.AllowOverlap
        {
            get
            {
                return _allowOverlap;
            }
            set
            {
                if (_allowOverlap != value)
                {
                    _allowOverlap = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.VisibilityAllowOverlap);
                }
            }
        }

        bool ILabelVisibilityConstraint.AllowDuplicates
        {
            get
            {
                return _allowDuplicates;
            }
            set
            {
                if (_allowDuplicates != value)
                {
                    _allowDuplicates = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.VisibilityAllowDuplicates);
                }
            }
        }

        bool ILabelVisibilityConstraint.AllowOutOfView
        {
            get
            {
                return _allowOutOfView;
            }
            set
            {
                if (_allowOutOfView != value)
                {
                    _allowOutOfView = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.VisibilityAllowOutOfView);
                }
            }
        }

        #endregion

        #region ILabelPriority Interface

        /// <summary>
        /// Priorities are kept as text. GetTo needs null or an integer string here, since it parses
        /// with int.Parse.
        /// </summary>
        string ILabelPriority.Minor
        {
            get
            {
                return _priorityMinor;
            }
            set
            {
                // String comparison follows the same null rules as Caption.
                if (string.Compare(_priorityMinor, value) != 0)
                {
                    _priorityMinor = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.PriorityMinor);
                }
            }
        }

        string ILabelPriority.Major
        {
            get
            {
                return _priorityMajor;
            }
            set
            {
                if (string.Compare(_priorityMajor, value) != 0)
                {
                    _priorityMajor = value;
                    // Raises the LabelProperties.Changed event.
                    OnChanged(LabelAttribute.PriorityMajor);
                }
            }
        }

        #endregion

        #region Label Property changed event

        /// <summary>
        /// Event delegate for LabelProperties.
        /// </summary>
        public delegate void ChangedHandler(LabelProperties sender, LabelAttribute attributes);

        /// <summary>
        /// Listener event
        /// </summary>
        public event ChangedHandler Changed;

        /// <summary>
        /// Every setter, Apply and SetSerialData report through here, and nothing happens while
        /// Changed has no listeners.
        /// </summary>
        void OnChanged(LabelAttribute attributes)
        {
            // Raise event to listeners so the label properties
            // can be updated to the LabelSource.
            if (Changed != null)
            {
                Changed(this, attributes);
            }
        }

        /// <summary>
        /// Any change reported by the current text style is passed on as a Style change.
        /// </summary>
        void OnStyleChanged(object sender, EventArgs e)
        {
            OnChanged(LabelAttribute.Style);
        }

        #endregion

        #region Conversions

		/// <summary>
		/// Convert from COM layer into managed type.
		/// </summary>
        internal void SetFrom(TeltaTro.GeoObjectDocWrapper.mLabelProperties properties,
            TeltaTro.CoordSysWrapper.mCoordSys mcsys)
        {
            // Every value goes through the public setters, so each is validated and each change
            // raises its own Changed event.
            Caption = properties.Caption;
            // The horizontal offset becomes Offset, so a value outside LabelSource's range throws.
            Layout.Offset = properties.OffsetX;
            Layout.Alignment = (TeltaTro.Text.Alignment)properties.Position;
            // LA_SCREEN turns relative orientation off. Any other Along value turns it on.
            Layout.UseRelativeOrientation = properties.Along != TeltaTro.GeoObjectWrapper.eLabelAlong.LA_SCREEN;
            Layout.Angle = properties.Angle;
            // Only LA_BASELINE maps to FollowPath, and every other value, LA_SCREEN included,
            // gives Parallel. GetTo maps back as LA_SCREEN when relative orientation is off,
            // otherwise Parallel to LA_LINE and FollowPath to LA_BASELINE.
            Layout.RelativeOrientation = properties.Along == TeltaTro.GeoObjectWrapper.eLabelAlong.LA_BASELINE ? RelativeOrientation.FollowPath : RelativeOrientation.Parallel;

            // LI_NONE disables the callout line. LI_LIMITED becomes Arrow and every other type
            // becomes Simple, which GetTo writes back as LI_CURVED.
            CalloutLine.Use = properties.LineType != TeltaTro.GeoObjectWrapper.eLineType.LI_NONE;
            CalloutLine.Type = (properties.LineType == TeltaTro.GeoObjectWrapper.eLineType.LI_LIMITED) ? CalloutLineType.Arrow : CalloutLineType.Simple;

            // One coordinate system built from the wrapper's system serves for both the callout
            // target and the reference point.
            TeltaTro.Geometry.CoordSys coordSys  = new TeltaTro.Geometry.CoordSys(mcsys);
            CalloutLine.Target = new TeltaTro.Geometry.Point(coordSys, properties.LineEnd);

            // The reference position is always set as a Point at the wrapper's anchor, so Anchor
            // later returns a point at the same location.
            ReferencePosition.Geometry = new TeltaTro.Geometry.Point(coordSys, properties.Anchor);
            // Replacing the style moves the change subscription to the new TextStyle and raises
            // Style.
            Style = new TeltaTro.Styles.TextStyle(properties.LabelFont, properties.LabelPen);

            Visibility.Enabled = properties.Enabled;
            Visibility.VisibleRangeEnabled = properties.VisibleRangeEnabled;

            TeltaTro.Geometry.DistanceUnit unit;
            double from, to;
            bool zoomRange, inFrom, inTo;
            // The zoomRange flag picks the VisibleRange constructor: with it the unit is passed
            // on, and without it the unit-less constructor is used.
            properties.GetZoomRange(out from, out to, out unit, out zoomRange, out inFrom, out inTo);
            if (zoomRange)
            {
                Visibility.VisibleRange = new VisibleRange(from, inFrom, to, inTo, unit);
            }
            else
            {
                Visibility.VisibleRange = new VisibleRange(from, inFrom, to, inTo);
            }

            // LabelPartialObjects feeds AllowOutOfView. GetTo writes it back from the same
            // setting.
            Visibility.AllowOverlap = properties.AllowOverlap;
            Visibility.AllowDuplicates = properties.AllowDuplicates;
            Visibility.AllowOutOfView = properties.LabelPartialObjects;

            // The wrapper's integer priorities are kept as their decimal text, ready for int.Parse
            // in GetTo.
            Priority.Minor = properties.MinorPriority.ToString();
            Priority.Major = properties.MajorPriority.ToString();
        }

        // Convert from managed type to COM layer.
        // Perform coordinate transformation at this stage.
		/// <summary>
		/// Convert from managed type to COM layer. Perform coordinate transformation at this stage.
		/// </summary>
        internal void GetTo(TeltaTro.GeoObjectDocWrapper.mLabelProperties properties,
            TeltaTro.CoordSysWrapper.mCoordSys mcsys)
        {
            // Values are read through the interface views and written into the wrapper. Points are
            // converted into the coordinate system given by mcsys.
            properties.Caption = Caption;
            properties.OffsetX = Layout.Offset;
            properties.Position = (int)Layout.Alignment;
            // Off gives LA_SCREEN, Parallel gives LA_LINE, and any other orientation gives
            // LA_BASELINE.
            properties.Along = (!Layout.UseRelativeOrientation) ? TeltaTro.GeoObjectWrapper.eLabelAlong.LA_SCREEN :
                    (Layout.RelativeOrientation == RelativeOrientation.Parallel) ? TeltaTro.GeoObjectWrapper.eLabelAlong.LA_LINE : TeltaTro.GeoObjectWrapper.eLabelAlong.LA_BASELINE;
            properties.Angle = Layout.Angle;
            // Unused gives LI_NONE, Simple gives LI_CURVED, and any other type gives LI_LIMITED.
            properties.LineType = !CalloutLine.Use ? TeltaTro.GeoObjectWrapper.eLineType.LI_NONE :
                (CalloutLine.Type == CalloutLineType.Simple) ? TeltaTro.GeoObjectWrapper.eLineType.LI_CURVED : TeltaTro.GeoObjectWrapper.eLineType.LI_LIMITED;

            TeltaTro.Geometry.CoordSys coordinateSystem = new TeltaTro.Geometry.CoordSys(mcsys);

            // HasLineEnd is always written. LineEnd is written only when a target exists.
            properties.HasLineEnd = CalloutLine.Target != null;

            // The target's centroid is transformed from the target's own coordinate system into
            // the one built from mcsys.
            if (CalloutLine.Target != null)
            {
                TeltaTro.Geometry.CoordinateTransform trans = 
                    TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordinateTransform(CalloutLine.Target.CoordSys, coordinateSystem);
                properties.LineEnd = trans.CoordSys1ToCoordSys2(CalloutLine.Target.Centroid);
            }
            
            // Anchor builds a fresh Point from the geometry on each read, and with no geometry it
            // is null.
            if (ReferencePosition.Anchor != null)
            {
                TeltaTro.Geometry.CoordinateTransform trans =
                    TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordinateTransform(ReferencePosition.Anchor.CoordSys, coordinateSystem);
                properties.Anchor = trans.CoordSys1ToCoordSys2(ReferencePosition.Anchor.Centroid);
                properties.RecalculateAnchor = false;
            }
            else
            {
                // Without a reference geometry the wrapper is told to recalculate the anchor, and
                // the Anchor value is left untouched.
                properties.RecalculateAnchor = true;
            }

            // The font is required here, because it is dereferenced without a check.
            properties.LabelFont = Style.Font.GetInternal();

            // Only a SimpleLineStyle callout line can be converted. Any other style throws
            // NotImplementedException with a message from the session resources.
            if (Style.CalloutLine is TeltaTro.Styles.SimpleLineStyle)
            {
                properties.LabelPen = ((SimpleLineStyle)(Style.CalloutLine)).GetInternal();
            }
            else
            {
                throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
            }

            properties.Enabled = Visibility.Enabled;
            properties.VisibleRangeEnabled = Visibility.VisibleRangeEnabled;

            // The zoom flag is true exactly when the range type is Zoom, matching the constructor
            // choice in SetFrom.
            properties.SetZoomRange(Visibility.VisibleRange.RangeStart, Visibility.VisibleRange.RangeEnd, Visibility.VisibleRange.Unit,
                (Visibility.VisibleRange.Type == VisibleRangeType.Zoom), Visibility.VisibleRange.RangeStartInclusive, Visibility.VisibleRange.RangeEndInclusive);
            
            properties.AllowOverlap = Visibility.AllowOverlap;
            properties.AllowDuplicates = Visibility.AllowDuplicates;
            // Recalculate always returns OutOfView here, so LabelPartialObjects equals
            // AllowOutOfView.
            properties.LabelPartialObjects = (Visibility.AllowOutOfView && (ReferencePosition.Recalculate==RecalculateReferencePosition.OutOfView));

            // A null priority is written as 0. Any other text must parse as an int, so
            // "2147483647" gives int.MaxValue, while non-numeric or overflowing text makes
            // int.Parse throw.
            properties.MinorPriority = (Priority.Minor==null) ? 0 : int.Parse(Priority.Minor);
            properties.MajorPriority = (Priority.Major==null) ? 0 : int.Parse(Priority.Major);
        }

        #endregion

        #region ToString

        // Returns the caption of the label property.
        public override string ToString()
        {
            // Caption starts as null, so this can return null.
            return Caption;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Field initializers run before this body, so _style already holds a new TextStyle that
        /// SetSerialData fills in place.
        /// </summary>
        private LabelProperties(
            SerializationInfo info,
            StreamingContext context)
        {
		    // The empty prefix matches the keys GetObjectData writes through GetSerialData. The
		    // OnChanged call inside has no listeners yet.
		    SetSerialData(info, context, "");

            // Add label properties event handler
            _style.Changed += OnStyleChanged;

            // Only the centroid and the coordinate system's MapBasic string are stored, so any
            // reference geometry comes back as a Point at that centroid.
            _geometry = null;
	        // The HasGeometry flag says whether the centroid keys were written, and reading them
	        // without it would fail.
	        if(info.GetBoolean("HasGeometry"))
	        {   
                double x = info.GetDouble("Centroid.x");
                double y = info.GetDouble("Centroid.y");
                string csys = info.GetString("CoordSys.MapBasicString");
	            TeltaTro.Geometry.CoordSys coordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromMapBasicString(csys);
	            _geometry = new TeltaTro.Geometry.Point(coordSys, x, y);
	        }

            // The callout target is restored the same way, under its own key names.
            if(info.GetBoolean("HasCalloutLineTarget"))
	        {   
                double x = info.GetDouble("CalloutLineTarget.Centroid.x");
                double y = info.GetDouble("CalloutLineTarget.Centroid.y");
                string csys = info.GetString("CalloutLineTarget.CoordSys.MapBasicString");
	            TeltaTro.Geometry.CoordSys coordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromMapBasicString(csys);
	            _calloutLineTarget = new TeltaTro.Geometry.Point(coordSys, x, y);
	        }
        }

		/// <summary>
		/// MI serialize method.
		/// </summary>
		/// <param name="info">a serialization info object</param>
		/// <param name="context">a serialization context object</param>
		/// <param name="prefix">when multiple label properties stored in the same info, prefix is 
		/// used to distinguish parameters belonging to different massages.</param>
        internal void GetSerialData(SerializationInfo info, StreamingContext context, string prefix)
        {
            // Each key is the prefix plus the field name, and SetSerialData must read exactly the
            // same names. Geometry and callout target are not written here; only GetObjectData
            // adds them.
            info.AddValue(prefix + "_attributes", _attributes);
            // The text style writes its values under the fixed textStylePrefix.
            _style.GetSerialData(info, context, textStylePrefix);
            info.AddValue(prefix + "_enabled", _enabled);
            info.AddValue(prefix + "_visibleRangeEnabled", _visibleRangeEnabled);
            info.AddValue(prefix + "_visibleRange", _visibleRange);
            info.AddValue(prefix + "_allowDuplicates", _allowDuplicates);
            info.AddValue(prefix + "_allowOverlap", _allowOverlap);
            info.AddValue(prefix + "_allowOutOfView", _allowOutOfView);
            info.AddValue(prefix + "_priorityMinor", _priorityMinor);
            info.AddValue(prefix + "_priorityMajor", _priorityMajor);
            info.AddValue(prefix + "_caption", _caption);
            info.AddValue(prefix + "_useCalloutLine", _useCalloutLine);
            info.AddValue(prefix + "_calloutLineType", _calloutLineType);
            info.AddValue(prefix + "_offset", _offset);
            info.AddValue(prefix + "_alignment", _alignment);
            info.AddValue(prefix + "_useRelativeOrientation", _useRelativeOrientation);
            info.AddValue(prefix + "_angle", _angle);
            info.AddValue(prefix + "_relativeOrientation", _relativeOrientation);
            info.AddValue(prefix + "_justification", _justification);
            info.AddValue(prefix + "_spacing", _spacing);
        }

		/// <summary>
		/// MI deserialize method.
		/// </summary>
		/// <param name="info">a serialization info object</param>
		/// <param name="context">a serialization context object</param>
		/// <param name="prefix">when multiple label properties stored in the same info, prefix is 
		/// used to distinguish parameters belonging to different massages.</param>
        internal void SetSerialData(SerializationInfo info, StreamingContext context, string prefix)
        {
            // The mask is restored straight into the field, so the bit range check in the
            // Attributes setter does not run.
            _attributes = (LabelAttribute)info.GetValue(prefix + "_attributes", typeof(LabelAttribute));
            _style.SetSerialData(info, context, textStylePrefix);
            _enabled = info.GetBoolean(prefix + "_enabled");
            _visibleRangeEnabled = info.GetBoolean(prefix + "_visibleRangeEnabled");
            _visibleRange = (VisibleRange)info.GetValue(prefix + "_visibleRange", typeof(VisibleRange));
            _allowDuplicates = info.GetBoolean(prefix + "_allowDuplicates");
            _allowOverlap = info.GetBoolean(prefix + "_allowOverlap");
            _allowOutOfView = info.GetBoolean(prefix + "_allowOutOfView");
            _priorityMinor = info.GetString(prefix + "_priorityMinor");
            _priorityMajor = info.GetString(prefix + "_priorityMajor");
            _caption = info.GetString(prefix + "_caption");
            _useCalloutLine = info.GetBoolean(prefix + "_useCalloutLine");
            _calloutLineType = (CalloutLineType)info.GetValue(prefix + "_calloutLineType", typeof(CalloutLineType));
            _offset = info.GetInt32(prefix + "_offset");
            _alignment = (Alignment)info.GetValue(prefix + "_alignment", typeof(Alignment));
            _useRelativeOrientation = info.GetBoolean(prefix + "_useRelativeOrientation");
            _angle = info.GetDouble(prefix + "_angle");
            _relativeOrientation = (RelativeOrientation)info.GetValue(prefix + "_relativeOrientation", typeof(RelativeOrientation));
            _justification = (Justification)info.GetValue(prefix + "_justification", typeof(Justification));
            _spacing = (Spacing)info.GetValue(prefix + "_spacing", typeof(Spacing));

            // One event reports the restored mask. The reference geometry and callout target are
            // left untouched.
            OnChanged(_attributes);
        }    //end of SetSerialData function

		/// <summary>
		/// The prefixed fields are written with an empty prefix, followed by the two optional
		/// points, each behind a presence flag.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
           GetSerialData(info, context, "");

		    info.AddValue("HasGeometry", _geometry != null);
            if(_geometry != null)
            {
                info.AddValue("Centroid.x", _geometry.Centroid.x);
                info.AddValue("Centroid.y", _geometry.Centroid.y);
                info.AddValue("CoordSys.MapBasicString", _geometry.CoordSys.MapBasicString);
            }
            
            // This presence flag is written even when there is no target, so the reader always
            // finds it.
            info.AddValue("HasCalloutLineTarget", _calloutLineTarget != null);
		    if(_calloutLineTarget != null)
		    {
                info.AddValue("CalloutLineTarget.Centroid.x", _calloutLineTarget.Centroid.x);
			    info.AddValue("CalloutLineTarget.Centroid.y", _calloutLineTarget.Centroid.y);
			    info.AddValue("CalloutLineTarget.CoordSys.MapBasicString", _calloutLineTarget.CoordSys.MapBasicString);
		    }
		}

		#endregion

		/// <summary>
		/// A new instance has every flag set, so an Apply from it copies every setting.
		/// </summary>
		LabelAttribute    _attributes = LabelAttribute.All;

		/// <summary>
		/// The constructors attach OnStyleChanged to this object, and the Style setter moves that
		/// subscription when the style is replaced.
		/// </summary>
		TextStyle         _style = new TextStyle();

		bool              _enabled = true;
		bool              _visibleRangeEnabled = false;
		/// <summary>
		/// This range is used only once VisibleRangeEnabled is true, which is false by default.
		/// </summary>
		VisibleRange      _visibleRange = new VisibleRange(0, 100000, DistanceUnit.Mile);
		bool              _allowDuplicates = true;
		/// <summary>
		/// Overlap is off by default, while duplicates are allowed.
		/// </summary>
		bool              _allowOverlap;
		bool              _allowOutOfView = false;
		/// <summary>
		/// Null priorities are written to the wrapper as 0 by GetTo.
		/// </summary>
		string            _priorityMinor = null;
		string            _priorityMajor = null;

		string            _caption;

		/// <summary>
		/// With no geometry, Anchor is null and GetTo asks the wrapper to recalculate the anchor.
		/// </summary>
		FeatureGeometry   _geometry;

		bool              _useCalloutLine = false;

		CalloutLineType   _calloutLineType = CalloutLineType.Simple;
		/// <summary>
		/// With no target, GetTo writes HasLineEnd as false.
		/// </summary>
		Point             _calloutLineTarget;

		/// <summary>
		/// Offset and Alignment start at their type defaults. The Offset range check applies only
		/// to later setter calls.
		/// </summary>
		int               _offset;
		Alignment         _alignment;
		
		bool              _useRelativeOrientation = false;
		double            _angle = 0.0;
		RelativeOrientation _relativeOrientation = RelativeOrientation.Parallel;

        Justification       _justification;
        Spacing             _spacing;

        /// <summary>
        /// This key prefix for the text style is passed unchanged to both GetSerialData and
        /// SetSerialData.
        /// </summary>
        const string        textStylePrefix = "tx";
	}
}
