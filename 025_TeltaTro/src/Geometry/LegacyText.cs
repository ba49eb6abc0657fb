using System;
using System.Text;
using System.Resources;
using TeltaTro.Engine;
using TeltaTro.CoordSysWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.Text;
namespace TeltaTro.Geometry
{
	/// <summary>
	/// Represents a text object in this version of MapX syntax.
	/// </summary>
	public sealed class LegacyText : FeatureGeometry, ITextProperties, ILayout, ICalloutLine, IMultiLineLayout, IBaseSize
	{
		/// <summary>
		/// Created lazily by GetLegacyTextEditor and reused on later calls, so every caller gets
		/// the same editor for this text.
		/// </summary>
		private ILegacyTextEdit m_LegacyTextEdit;
		/// <summary>
		/// Remembers the last callout arrow style, so turning the callout off and on again restores
		/// the style it had before.
		/// </summary>
		private eLineType m_Callout;

		/// <summary>
		/// Internal wrapper around an existing engine object. Anything that is not a text object is
		/// rejected before any state is set.
		/// </summary>
		internal LegacyText(CoordSys coordSys, mGeoObject geoObject, bool bTransient) :
			base(coordSys, bTransient)
		{
            //
            // Validate
            //
            if (geoObject.IsText())
                SetInternal(geoObject);
            else
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
			m_LegacyTextEdit = null;

			// Starts the remembered callout style from whatever arrow the wrapped object already
			// carries.
			m_Callout = geoObject.TextArrow();
		}

		/// <summary>
		/// Constructs a LegacyText from another LegacyText, coordinate system and transient property.
		/// </summary>
		/// <param name="coordSys">The coordinate upon which to construct the text object.</param>
		/// <param name="text">The text to use in constructing the LegacyText object.</param>
		/// <seealso cref="TeltaTro.Geometry.LegacyText.CopyLegacyText()" />
		public LegacyText(CoordSys coordSys, LegacyText text) :
			base(coordSys, false)
		{
            // Copying an invalid text is refused before its internal object is read.
            if (!text.IsValid)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", text.TypeName));
			mCoordSys textCoordSys = text.CoordSys.GetInternal();
			mCoordSys newCoordSys = coordSys.GetInternal();

			// Works on a new object built from the source's internal object, so converting it to
			// the target coordinate system is done on the copy rather than on the source text.
			mGeoObject geoObject = new mGeoObject(text.GetInternal());
			// The conversion runs only when the two systems differ; when they are the same the
			// coordinates are used as they are.
			if (textCoordSys != newCoordSys)
				geoObject.Sys1ToSys2(textCoordSys, newCoordSys);

			// After conversion the outer rectangle and the label rectangle are each checked. A
			// rectangle whose two corners land on the same point is rejected.
			LRect lr = geoObject.MBR();
			if (lr.x1 == lr.x2 && lr.y1 == lr.y2)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
			lr = geoObject.TextMBR();
			if (lr.x1 == lr.x2 && lr.y1 == lr.y2)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

			// This check comes after the conversion, so a copy is only stored once the converted
			// object is still text.
			if (geoObject.IsText())
			{
				SetInternal(geoObject);
			}
            else
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
		}

		/// <summary>
		/// Constructs a LegacyText from a coordinate system, rectangle and string.
		/// </summary>
		/// <param name="coordSys">The 'CoordSys' of the object being created.</param>
		/// <param name="textBounds">The 'DRect' of the object being created.</param>
		/// <param name="caption">The 'String' of the object being created</param>
		/// <seealso cref="TeltaTro.Geometry.LegacyText"/>
		public LegacyText(CoordSys coordSys, DRect textBounds, string caption) : base(coordSys, false)
		{
			// Starts from an empty text object and fills in its rectangle, angle, caption and line
			// end before it is stored. SetInternal comes last, so a degenerate rectangle throws
			// before anything is stored.
			mGeoObject go = mGeoObject.CreateEmptyObj(eObjectType.OBJ_TYPE_TEXT);
			LRect lr = new LRect(0,0,0,0);
			coordSys.GetInternal().UserToSysRect(ref textBounds, ref lr);
			// Only a rectangle that collapses to a single point is rejected. A rectangle that is
			// zero in just one direction, such as a line, passes this check.
			if (lr.x1 == lr.x2 && lr.y1 == lr.y2)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

			go.TextMBR(lr);
			go.TextAngle(0);
			go.Text(caption);
			// With no target given, the callout line ends at the center of the label rectangle.
			LPoint lp = lr.Center();
			go.TextLineEnd(lp);

			m_LegacyTextEdit = null;

			// Whatever arrow the new empty text object carries becomes the remembered callout
			// style.
			m_Callout = go.TextArrow();
			SetInternal(go);
		}

        /// <summary>
        /// Constructs a LegacyText from a coordinate system, rectangle, angle and string.
        /// </summary>
        /// <param name="coordSys">The 'CoordSys' of the object being created.</param>
        /// <param name="textBounds">The 'DRect' of the bounds of the text being created.</param>
        /// <param name="angle">The 'double' angle of the object being created
        /// The angle must be specified as a negative angle.</param>
        /// <param name="caption">The 'String' of the object being created</param>
        /// <seealso cref="TeltaTro.Geometry.LegacyText"/>
        public LegacyText(CoordSys coordSys, DRect textBounds, double angle, string caption) : base(coordSys, false)
        {
            mGeoObject go = mGeoObject.CreateEmptyObj(eObjectType.OBJ_TYPE_TEXT);
            LRect lr = new LRect(0,0,0,0);
            coordSys.GetInternal().UserToSysRect(ref textBounds, ref lr);
            if (lr.x1 == lr.x2 && lr.y1 == lr.y2)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

            go.TextMBR(lr);
            // The angle is stored as a short in tenths of a degree and wrapped to one turn. For
            // example, 45.25 becomes 452.5 and is truncated to 452, while -370 becomes -3700 %
            // 3600 = -100, which is -10 degrees. The C# remainder keeps the sign of the angle, so
            // negative input stays negative.
            go.TextAngle((short)((angle*10) % 3600.0));
            go.Text(caption);
            LPoint lp = lr.Center();
            // The arrow is set to none explicitly, so this overload always builds a text with no
            // callout.
            go.TextArrow(eLineType.ARROW_NONE);
            go.TextLineEnd(lp);

            m_LegacyTextEdit = null;

            m_Callout = go.TextArrow();
            SetInternal(go);
        }

        /// <summary>
        /// Constructs a LegacyText from a coordinate system, rectangle, angle, string, callout line and target.
        /// </summary>
        /// <param name="coordSys">The 'CoordSys' of the object being created.</param>
        /// <param name="textBounds">The 'DRect' of the bounds of the text being created.</param>
        /// <param name="angle">The 'double' angle of the object being created.
        /// The angle must be specified as a negative angle.</param>
        /// <param name="caption">The 'String' of the object being created</param>
        /// <param name="type">The 'CalloutLineType' of the object being created</param>
        /// <param name="target">The target 'DPoint' of the object being created</param>
        /// <seealso cref="TeltaTro.Geometry.LegacyText"/>
        public LegacyText(CoordSys coordSys, DRect textBounds, double angle, string caption, CalloutLineType type, DPoint target) :
            base(coordSys, false)
        {
            mGeoObject go = mGeoObject.CreateEmptyObj(eObjectType.OBJ_TYPE_TEXT);
            LRect lr = new LRect(0,0,0,0);
            coordSys.GetInternal().UserToSysRect(ref textBounds, ref lr);
            if (lr.x1 == lr.x2 && lr.y1 == lr.y2)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

            go.TextMBR(lr);
            go.TextAngle((short)((angle*10) % 3600.0));
            go.Text(caption);
            // Assumes CalloutLineType values match eLineType values, because the value is cast
            // without being checked.
            go.TextArrow((eLineType)type);
            // The target is given in user coordinates and is converted to system coordinates to
            // become the line end.
            LPoint lp = coordSys.GetInternal().UserToSys(target);
            go.TextLineEnd(lp);
            m_LegacyTextEdit = null;
            m_Callout = go.TextArrow();

            SetInternal(go);
        }

        /// <summary>
        /// Creates a copy of this LegacyText.
        /// </summary>
        /// <returns> A copy of this LegacyText.</returns>
        /// <seealso cref="TeltaTro.Geometry.LegacyText(CoordSys, LegacyText)" />
        public LegacyText CopyLegacyText()
        {
            CheckValid();
            // Copies into the same coordinate system, so no conversion takes place.
            return new LegacyText(CoordSys, this);
        }

        /// <summary>
        /// Creates a copy of this LegacyText in the specified coordinate system.
        /// </summary>
        /// <param name="coordSys">The coordinate system in which to create the copy.</param>
        /// <returns> A copy of this LegacyText in the specified coordinate system.</returns>
        /// <seealso cref="TeltaTro.Geometry.LegacyText(CoordSys, LegacyText)" />
        public LegacyText CopyLegacyText(CoordSys coordSys)
        {
            CheckValid();
            return new LegacyText(coordSys, this);
        }

        /// <summary>
        /// Determines if the specified point is within this LegacyText.
        /// If this LegacyText is not valid an exception is thrown.
        /// </summary>
        /// <param name="point"> A Point in the same coordinate sytem as this LegacyText.</param>
        /// <returns> True if the specified Point is within the LegacyText.
        /// As Legacy Text can't be a polygon it always returns false.</returns>
        /// <seealso cref="Geometry.ContainsPoint(DPoint)" />
        public override bool ContainsPoint(DPoint point)
        {
            CheckValid();
            // Always false for a valid text, because legacy text has no area.
            return false;
        }

        /// <summary>
        /// Determines whether the specified Geometry is within this Geometry, using the CoordSys of this Geometry.
        /// </summary>
        /// <param name="geometry">A Geometry in the same coordinate system as this Geometry.</param>
        /// <returns> True if the specified geometry is within this Geometry, false otherwise.</returns>
        /// <seealso cref="Geometry.Contains(Geometry)" />
        public override bool Contains(Geometry geometry)
        {
            CheckValid();
            if (geometry.IsValid == false)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometry.TypeName));

            // As LegacyText Objects can't be polygons then nothing can be inside one
            return false;
        }

        /// <summary>
        /// Determines whether the specified Geometry intersects the bounds of this Geometry.
        /// If this Geometry is not valid an exception is thrown.
        /// If the specified Geometry is not valid an exception is thrown.
        /// </summary>
        /// <param name="geometry">A Geometry in the same coordinate system as this Geometry.</param>
        /// <returns> True if the specified Geometry intersects this Geometry, false otherwise.</returns>
        /// <seealso cref="Geometry.Intersects(Geometry)" />
        public override bool Intersects(Geometry geometry)
        {
            CheckValid();
            if (geometry.IsValid == false)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometry.TypeName));

            // As LegacyText Objects can't be polygons or lines then vertices of the text can't intersect with anything.
            return false;
        }

        /// <summary>
        /// Determines whether the specified LegacyText is equivalent to this LegacyText, using the CoordSys of this LegacyText
        /// If this LegacyText is not valid an exception is thrown.
        /// If the specified LegacyText is not valid an exception is thrown.
        /// </summary>
        /// <param name="geometry">A LegacyText in the same coordinate system as this LegacyText.</param>
        /// <returns> True if the specified LegacyText is mathematically the same as this LegacyText, false otherwise.</returns>
        /// <seealso cref="TeltaTro.Geometry.LegacyText" />
        public override bool Equivalent(Geometry geometry)
        {
            CheckValid();
            if (geometry.IsValid == false)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometry.TypeName));

            // Uses Equals rather than comparing the geometry, so the result depends on what Equals
            // decides for these objects.
            return this.Equals(geometry);
        }

        /// <summary>
        /// Returns the type of this LegacyText object (Legacy Text).
        /// </summary>
        /// <returns> GeometryType of this LegacyText (Legacy Text).</returns>
        /// <seealso cref="TeltaTro.Geometry.GeometryType" />
        public override GeometryType Type
        {
            get
            {
                return GeometryType.LegacyText;
            }
        }

        /// <summary>
        /// Returns the type name of this Geometry obj (Legacy Text).
        /// </summary>
        /// <returns> Typename of this LegacyText (Legacy Text).</returns>
        public override string TypeName
        {
            get
            {
                return "LegacyText";
            }
        }

        /// <summary>
        /// Returns the GeometryDimension of this LegacyText (Zero Dimensional).
        /// </summary>
        /// <returns> GeometryDimension.Zero.</returns>
        /// <seealso cref="TeltaTro.Geometry.GeometryDimension" />
        public override int GeometryDimension
        {
            get
            {
                CheckValid();
                return (int) TeltaTro.Geometry.GeometryDimension.Zero;
            }
        }

        /// <summary>
        /// Gets the GeometryEdit interface or null if this LegacyText is not editable.
        /// If this LegacyText is not valid an exception is thrown.
        /// </summary>
        /// <returns> GeometryEdit interface of null if this LegacyText is not editable.</returns>
        /// <seealso cref="TeltaTro.Geometry.IGeometryEdit" />
        public override IGeometryEdit GetGeometryEditor()
        {
            CheckValid();
            return GetLegacyTextEditor();
        }

        /// <summary>
        /// Gets the LegacyTextEdit interface or null if this LegacyText is not editable.
        /// If this LegacyText is not valid an exception is thrown.
        /// </summary>
        /// <returns> LegacyTextEdit interface of null if this LegacyText is not editable.</returns>
        /// <seealso cref="TeltaTro.Geometry.LegacyText" />
        /// <seealso cref="TeltaTro.Geometry.ILegacyTextEdit" />
        public ILegacyTextEdit GetLegacyTextEditor()
        {
            CheckValid();
            // Asking for the editor switches the text into edit mode as a side effect.
            // EditingComplete switches it back.
            if (IsEditable)
            {
                if (IsEditing == false)
                    SetEditMode = true;
                if (m_LegacyTextEdit == null)
                    m_LegacyTextEdit = new LegacyTextEditImpl(this);
                return m_LegacyTextEdit;
            }
            // A text that cannot be edited causes an exception here, even though the summary above
            // says null is returned.
            throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
        }

        /// <summary>
        /// Informs this LegacyText instance that all edits to it are complete.
        /// </summary>
        /// <seealso cref="TeltaTro.Geometry.IGeometryEdit" />
        public override void EditingComplete()
        {
            CheckValid();
            if (IsEditing)
                SetEditMode = false;
        }

        /// <summary>
        /// Gets the rectangle of the object's text label text (as opposed to the Bounds, which is rectangle of the object itself.
        /// The TextBounds rectangle is the area that the text label occupies).
        /// If the object is not valid an exception is thrown.
        /// </summary>
        /// <value> Gets the bounds of this LegacyText's label text.</value>
        public DRect TextBounds
        {
            get
            {
                CheckValid();
                LRect geomLr = GetInternal().TextMBR();
                DRect userDr = new DRect(0.0, 0.0, 0.0, 0.0);
                CoordSys.GetInternal().SysToUserRect(ref geomLr, ref userDr);
                return userDr;
            }
        }

        /// <summary>
        /// Sets the rectangle of the object's text label text (as opposed to the Bounds, which is rectangle of the object itself.
        /// The TextBounds rectangle is the area that the text label occupies).
        /// If the object is not valid an exception is thrown.
        /// </summary>
        /// <param name="rectangle"> New bounding rectangle for the LegacyText's text label. </param>
        internal void SetTextBounds(DRect rectangle)
        {
            CheckValid();
            // Changing the bounds is only allowed while editing. Unlike the constructors, this
            // setter does not reject a degenerate rectangle.
            ThrowIfNotEditing();
            LRect lr = new LRect(0,0,0,0);
            CoordSys.GetInternal().UserToSysRect(ref rectangle, ref lr);
            GetInternal().TextMBR(lr);
            // this needs to cause an EditsMade
            GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
            EditsMade(this,e);
        }

        /// <summary>
        /// Gets or sets the caption of this LegacyText.
        /// If this LegacyText is not valid an exception is thrown.
        /// </summary>
        public string Caption
        {
            get
            {
                CheckValid();
                return GetInternal().Text();
            }
            set
            {
                CheckValid();
                // Setting the caption does not check for edit mode and raises no EditsMade event,
                // unlike the other setters.
                GetInternal().Text(value);
            }
        }

        /// <summary>
        /// The layout which defines the relative geometry of the text labels.
        /// </summary>
        /// <value>An ILayout interface.</value>
        public ILayout Layout
        {
            get
            {
                CheckValid();
                return this;
            }
        }

        /// <summary>
        /// The settings which define the callout line of the text label.
        /// </summary>
        /// <value>An ICalloutLine interface.</value>
        public ICalloutLine CalloutLine
        {
            get
            {
                CheckValid();
                return this;
            }
        }

        /// <summary>
        /// The settings for scaling the text size.
        /// </summary>
        /// <value>An IBaseSize interface.</value>
        public IBaseSize BaseSize
        {
            get
            {
                CheckValid();
                return this;
            }
        }

        /// <summary>
        /// Gets or sets the desired distance of the text label from a geometry.
        /// Note: Throws "TeltaTro.GenericArgumentException" when the distance is out of range.
        /// Not relevant for Legacy Text.
        /// </summary>
        /// <value>An integer value (in points) between 0 and 127.</value>
        int Text.ILayout.Offset
        {
            get
            {
                CheckValid();
                throw new NotSupportedException
                    (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
            set
            {
                CheckValid();
                throw new NotSupportedException
                    (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
        }

        /// <summary>
        /// Gets or sets the alignment mode.
        /// This determines the relative position of the text to the reference point.
        /// </summary>
        Alignment Text.ILayout.Alignment
        {
            get
            {
                CheckValid();
                // Legacy text only supports bottom-left alignment. Undefined values throw
                // out-of-range, and any other defined value throws not-supported.
                return Alignment.BottomLeft;
            }
            set
            {
                CheckValid();
                if (!Enum.IsDefined(typeof(Alignment), value))
                    throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Text.InvalidAlignment"));
                if (value != Alignment.BottomLeft)
                    throw new NotSupportedException
                        (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
        }

        bool Text.ILayout.UseRelativeOrientation
        {
            get
            {
                CheckValid();
                // Relative orientation is never used. Setting it to false is accepted and does
                // nothing; setting it to true throws.
                return false;
            }
            set
            {
                CheckValid();
                if (value)
                    throw new NotSupportedException
                        (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
        }

        /// <summary>
        /// The angle of the text (measured in degrees, and moving in a clockwise direction).
        /// </summary>
        /// <value>
        /// A 'Double' value between -360 to 360  Degrees.
        /// The angles will be normalized to this range. The angles will be
        /// rounded to the nearest tenth of a degree.
        /// </value>
        double Text.ILayout.Angle
        {
            get
            {
                CheckValid();
                // The stored value is in tenths of a degree, so a stored 452 reads back as 45.2.
                return GetInternal().TextAngle() / 10.0;
            }
            set
            {
                CheckValid();

                // Shifts the angle into the range (0, 360] before it is scaled. For example, -90
                // becomes 270, and 360 becomes 3600 % 3600 = 0. Input that is NaN or negative
                // infinity would make this loop never finish.
                while (value <= 0.0)
                    value += 360.0;

                // Stored in tenths and truncated rather than rounded. For example, 12.37 becomes
                // 123, which reads back as 12.3.
                short temp = (short)((value*10) % 3600.0);
                GetInternal().TextAngle(temp);

                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.TextProperties, 0, 0);
                EditsMade(this,e);
            }
        }

        /// <summary>
        /// Gets or sets the relative orientation angle to be used when the UseRelativeOrientation property is enabled.
        /// </summary>
        RelativeOrientation Text.ILayout.RelativeOrientation
        {
            get
            {
                CheckValid();
                throw new NotSupportedException
                    (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
            set
            {
                CheckValid();
                throw new NotSupportedException
                    (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
        }

        /// <summary>
        /// The multiline layout.
        /// </summary>
        /// <value>A IMultiLineLayout interface.</value>
        IMultiLineLayout Text.ILayout.MultiLine
        {
            get
            {
                CheckValid();
                return this;
            }
        }

        /// <summary>
        /// Indicates whether the text should be laid out over multiple lines.
        /// </summary>
        bool Text.IMultiLineLayout.IsMultiLine
        {
            get
            {
                CheckValid();
                return GetInternal().IsMultiLineText();
            }
        }

        /// <summary>
        /// Gets or sets the justification property when the text is laid out over multiple lines.
        /// </summary>
        /// <value>One of the constants of the 'Justification' enumeration</value>
        Justification Text.IMultiLineLayout.Justification
        {
            get
            {
                CheckValid();
                eTextJustify temp = GetInternal().TextJustify();
                switch (temp)
                {
                    case eTextJustify.TEXT_JUSTIFY_ENDPOINT:
                        return Justification.EndPoints;
                    case eTextJustify.TEXT_JUSTIFY_CENTER:
                        return Justification.Center;
                    case eTextJustify.TEXT_JUSTIFY_LEFT:
                        return Justification.Left;
                    case eTextJustify.TEXT_JUSTIFY_RIGHT:
                        return Justification.Right;
                    default:
                        // An engine justification with no public equivalent is reported as an
                        // exception instead of being mapped to a default.
                        throw new TypeInitializationException("", null);
                }
            }
            set
            {
                CheckValid();

                if (!Enum.IsDefined(typeof(Justification), value))
                    throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Text.InvalidJustification"));

                // Assumes Justification and eTextJustify share the same numeric values. Only
                // whether the value is defined in Justification is checked.
                eTextJustify temp = (eTextJustify)value;
                GetInternal().TextJustify(temp);

                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.TextProperties, 0, 0);
                EditsMade(this,e);
            }
        }

        /// <summary>
        /// Gets or sets the spacing property when the text is laid out over multiple lines.
        /// </summary>
        /// <value>One of the constants of the 'Spacing' enumeration</value>
        Spacing Text.IMultiLineLayout.Spacing
        {
            get
            {
                CheckValid();
                eTextSpacing temp = GetInternal().TextSpacing();
                // Cast straight across, so the two spacing enums must keep the same numeric
                // values.
                return (Spacing) temp;
            }
            set
            {
                CheckValid();
                if (!Enum.IsDefined(typeof(Spacing), value))
                    throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Text.InvalidSpacing"));

                eTextSpacing temp = (eTextSpacing) value;
                GetInternal().TextSpacing(temp);

                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.TextProperties, 0, 0);
                EditsMade(this,e);
            }
        }

        /// <summary>
        /// Gets or sets whether a callout line should be drawn.
        /// </summary>
        /// <value>A 'Bool'.</value>
        /// <seealso cref="CalloutLineType" />
        bool Text.ICalloutLine.Use
        {
            get
            {
                CheckValid();
                if (GetInternal().TextArrow() == eLineType.ARROW_NONE)
                    return false;
                else
                    return true;
            }
            set
            {
                CheckValid();

                // Turn the arrow off by setting its value to ARROW_NONE
                if (value == false)
                {
                    // Saves the current style before clearing it, so turning the callout back on
                    // can restore that style.
                    m_Callout = GetInternal().TextArrow();
                    GetInternal().TextArrow(eLineType.ARROW_NONE);
                }
                else
                {
                    // Re-enable the arrow only if it's disabled (ie. ARROW_NONE)
                    if (GetInternal().TextArrow() == eLineType.ARROW_NONE)
                    {
                        if (m_Callout == eLineType.ARROW_NONE)
                            m_Callout = eLineType.ARROW_SINGLE;
                        GetInternal().TextArrow(m_Callout);
                    }
                }
                // An event is raised on every set, even when nothing changed.
                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
                EditsMade(this,e);
            }
        }

        /// <summary>
        /// Gets or sets the appearance of the callout line.
        /// </summary>
        /// <value>One of the constants of the 'CalloutLineType' enumeration.</value>
        /// <seealso cref="TeltaTro.Text.CalloutLineType" />
        CalloutLineType Text.ICalloutLine.Type
        {
            get
            {
                CheckValid();
                // When no arrow is set, this getter reports single and also overwrites the
                // remembered style with single.
                m_Callout = GetInternal().TextArrow();
                if (m_Callout == eLineType.ARROW_NONE)
                    m_Callout = eLineType.ARROW_SINGLE;    // default
                return (CalloutLineType) m_Callout;
            }
            set
            {
                CheckValid();

                if (!Enum.IsDefined(typeof(CalloutLineType), value))
                    throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Text.InvalidCalloutLineType"));

                GetInternal().TextArrow((eLineType) value);

                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.TextProperties, 0, 0);
                EditsMade(this,e);
            }
        }

        /// <summary>
        /// Gets or sets the target of the callout line.
        /// </summary>
        /// <value>A 'Point'.</value>
        /// <seealso cref="TeltaTro.Geometry.Point" />
        Point Text.ICalloutLine.Target
        {
            get
            {
                CheckValid();
                LPoint lp = GetInternal().TextLineEnd();
                DPoint userDp = CoordSys.GetInternal().SysToUser(lp);
                return new Point(CoordSys, userDp);
            }
            set
            {
                CheckValid();
                // The point is copied into this text's coordinate system and then converted to
                // system units for the line end.
                Point temp = new Point(CoordSys, value);
                LPoint lp = CoordSys.GetInternal().UserToSys(temp.Data);
                GetInternal().TextLineEnd(lp);

                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
                EditsMade(this,e);
            }
        }

        /// <summary>
        /// Gets or sets whether to scale the text to match scaling with the map.
        /// </summary>
        bool IBaseSize.UseScale
        {
            get
            {
                CheckValid();
                return true;
            }
            set
            {
                // always use the map's scale
                CheckValid();
                // Scaling with the map is always on. Setting it to true is accepted and does
                // nothing; setting it to false throws.
                if (!value)
                    throw new NotSupportedException
                        (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
        }

        /// <summary>
        /// Gets or sets the base scale to use when scaling the text with the map.
        /// </summary>
        double IBaseSize.Scale
        {
            get
            {
                CheckValid();
                throw new NotSupportedException
                    (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
            set
            {
                CheckValid();
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
            }
        }

        /// <summary>
        /// Transient Geometries can be valid for a short time.
        /// When a new Geometry consistent with them is created they become invalid.
        /// They can also be invalid because they were built from invalid Geometries.
        /// Only call this method on transient Geometries(it throws an exception otherwise).
        /// </summary>
        internal override void ReplaceTransient(mGeoObject geoObject)
        {
            // error check: only call on transient
            if (!IsTransient)
                throw new InvalidOperationException();

            // error check: only replace with correct geometry
            if (!geoObject.IsText())
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", this.TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
            // The old object is invalidated before the new one is applied, and edit mode is
            // cleared afterwards. Any editor handed out earlier will then reject calls until an
            // editor is requested again.
            if (IsValid)
                SetInvalid();
            ReValidate(geoObject);
            SetEditMode = false;
        }
	}
}
