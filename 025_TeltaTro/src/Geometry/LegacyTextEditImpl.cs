using System;
using System.Text;
using TeltaTro.Engine;
namespace TeltaTro.Geometry
{
	/// <summary>
	/// Provides methods that implement the ILegacyTextEdit interface.
	/// </summary>
	internal class LegacyTextEditImpl : ILegacyTextEdit, IGeometryEdit
	{
		/// <summary>
		/// Holds the text it edits. Every call except the two getters and Rotate first checks that
		/// the text is still in edit mode.
		/// </summary>
		private LegacyText m_LegacyText;

		/// <summary>
		/// Constructs a LegacyTextEdit from a LegacyText.
		/// </summary>
		/// <param name="text"> A LegacyText to edit.</param>
		internal LegacyTextEditImpl(LegacyText text)
		{
			m_LegacyText = text;
		}

		private void ThrowIfNotEditing()
		{
			// Edit mode belongs to the text, not to this editor, so EditingComplete on the text
			// also blocks any further calls through this editor.
			if (!m_LegacyText.IsEditing)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
		}

		/// <summary>
		/// Gets the LegacyText being edited.
		/// </summary>
		///<value>The legacy text that is being edited here.</value>
		public LegacyText LegacyText
		{
			get
			{
				// These two getters skip the edit-mode check, so the text can still be reached
				// after editing has finished.
				return m_LegacyText;
			}
		}

		/// <summary>
		/// Gets the Geometry being edited.
		/// </summary>
		/// <value>The geometry that is being edited here. The legacy text itself is selected to be edited</value>
		public Geometry Geometry
		{
			get
			{
				return m_LegacyText;
			}
		}

		/// <summary>
		/// Gets the CoordSys of the legacy text being edited here.
		/// </summary>
		public CoordSys CoordSys
		{
			get
			{
				ThrowIfNotEditing();
				return m_LegacyText.CoordSys;
			}
		}

		/// <summary>
		/// Gets the Bounds of what is being edited here.
		/// You can retrieve the edited geometries bounds as an DRect.
		/// If the legacy text being edited is not valid an exception is thrown.
		/// </summary>
		public DRect Bounds
		{
			get
			{
				ThrowIfNotEditing();
				return m_LegacyText.Bounds;
			}
		}

		/// <summary>
		/// Gets the GeometryType of the legacy text being edited here.
		/// If the legacy text being edited is not valid an exception is thrown.
		/// </summary>
		public GeometryType Type
		{
			get
			{
				ThrowIfNotEditing();
				return m_LegacyText.Type;
			}
		}

		/// <summary>
		/// Translate the legacy text being edited.
		/// If the legacy text being edited is not valid an exception is thrown.
		/// </summary>
		/// <param name="deltaX"> Translation in the x-direction.</param>
		/// <param name="deltaY"> Translation in the y-direction.</param>
		/// <param name="unit">The desired unit of distance.</param>
		/// <param name="type">The distance value interpretation.</param>
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing();
			m_LegacyText.OffsetByXY(deltaX, deltaY, unit, type);
		}

        /// <summary>
        /// Translate the legacy text being edited.
        /// If the legacy text being edited is not valid an exception is thrown.
        /// </summary>
        /// <param name="angle">The angle of translation.</param>
        /// <param name="distance">The distance of the translation.</param>
        /// <param name="unit">The desired unit of distance.</param>
        /// <param name="type">The distance value interpretation.</param>
        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing();
			m_LegacyText.OffsetByAngle(angle, distance, unit, type);
		}

		/// <summary>
		/// Rotation is not supported for legacy text; an exception is always thrown.
		/// </summary>
		/// 
		/// <param name="anchorPoint"> A DPoint to rotate around.</param>
		/// <param name="angle"> Angle of rotation.</param>
		public void Rotate(DPoint anchorPoint, double angle)
		{
			// Throws without checking edit mode, because rotation is never supported.
			throw new NotSupportedException (Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
		}

		/// <summary>
		/// Gets or sets the bounding rectangle for the text label.
		/// </summary>
		public DRect TextBounds
		{
			get
			{
				ThrowIfNotEditing();
				return m_LegacyText.TextBounds;
			}
			set
			{
				ThrowIfNotEditing();
				// SetTextBounds repeats the edit-mode check and raises the NodesEdited event.
				m_LegacyText.SetTextBounds(value);
			}
		}
	}
}
