using System;
using System.Drawing;
using System.Security.Permissions;

using TeltaTro.Engine;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	/// <summary>
	/// An area style pairs a border line style with an interior fill; a change in either child is
	/// raised as a change of the area style itself.
	/// </summary>
	[Serializable]
	public sealed class AreaStyle : Style
	{
        const string _tagAreaStyleInnerXml = "AreaStyleInnerXml";
        private BaseLineStyle _lineStyle;
		private BaseInterior _fillStyle;

		/// <summary>
		/// instantiate an AreaStyle object initializes the area object
		/// to black border and white fill.
		/// </summary>
		public AreaStyle()
		{	
			// The two null checks after construction can never fire, since new in C# either
			// returns an object or throws.
			_lineStyle = new SimpleLineStyle();
			if( _lineStyle == null)throw new OutOfMemoryException();
			_fillStyle = new SimpleInterior();
			if( _fillStyle == null )throw new OutOfMemoryException();
			SetupChangedEvent();
		}
		
		/// <summary>
		/// instantiate an AreaStyle objects defines area object.
		/// </summary>
		/// <param name="borderStyle"></param>
		/// <param name="interiorStyle"></param>
		public AreaStyle( BaseLineStyle borderStyle, BaseInterior interiorStyle )
		{
			// Both children are required; Clone, ToString, Equals and ApplyStyle dereference them
			// without null checks.
			if ( interiorStyle == null )throw new ArgumentNullException( "interiorStyle" );
            if (borderStyle == null)throw new ArgumentNullException("borderStyle");
            _lineStyle = borderStyle;
			_fillStyle = interiorStyle;	
			SetupChangedEvent();
		}
		
		internal AreaStyle( TeltaTro.StylesWrapper.mAreaStyle areaStyle )
		{
			_lineStyle = new SimpleLineStyle( areaStyle.Pen() );
			_fillStyle = new SimpleInterior( areaStyle.Brush() );
			SetupChangedEvent();
		}

		/// <summary>
		/// Like the other constructors, this one subscribes to child Changed events, so
		/// later child edits raise Changed on this style.
		/// </summary>
		internal AreaStyle( TeltaTro.StylesWrapper.mPen pen, TeltaTro.StylesWrapper.mBrush brush )
		{
			_lineStyle = new SimpleLineStyle( pen );
			_fillStyle = new SimpleInterior( brush );
			SetupChangedEvent();
		}
		
		/// <summary>
		/// Assumes both children are the simple types; with another subclass, the as cast yields
		/// null and the call throws NullReferenceException.
		/// </summary>
		internal void SetAreaStyle( TeltaTro.StylesWrapper.mPen pen, TeltaTro.StylesWrapper.mBrush brush )
		{
			( _lineStyle as SimpleLineStyle ).SetPen( pen );
			( _fillStyle as SimpleInterior ).SetBrush( brush );
		}

        /// <summary>
        /// Forwards child change notifications to this style, so editing Border.Pattern and similar
        /// properties raises this style's Changed.
        /// </summary>
        private void SetupChangedEvent()
		{
			if( _lineStyle != null )_lineStyle.Changed += new EventHandler( OnChildChanged );
			if( _fillStyle != null )_fillStyle.Changed += new EventHandler( OnChildChanged );
		}

		/// <summary>
		/// get/set the Border properties for the area style.
		/// return null if not specific type of border properties is returned.
		/// </summary>
		public BaseLineStyle Border
		{
			get
			{
				return _lineStyle;
			}
			set
			{
				// Unsubscribe from the old child before replacing it, otherwise the discarded
				// style would keep raising changes on this one.
				if( _lineStyle != null )_lineStyle.Changed -= new EventHandler( OnChildChanged );
				_lineStyle = value;
				if( _lineStyle != null )_lineStyle.Changed += new EventHandler( OnChildChanged );
				OnChanged();
			}
		}

		/// <summary>
		/// get/set the Interior properties for the area style.
		/// return null if no specific type of interior properties is returned.
		/// </summary>
		public BaseInterior Interior
		{
			get
			{
				return _fillStyle;
			}
			set
			{
				if( _fillStyle != null )_fillStyle.Changed -= new EventHandler( OnChildChanged );
				_fillStyle = value;
				if( _fillStyle != null )_fillStyle.Changed += new EventHandler( OnChildChanged );
				OnChanged();
			}
		}

		/// <summary>
		/// Clone current object and retruns a copy.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Deep copy: both children and the name are cloned, so editing the copy never touches
			// the original. Throws if StyleName is null.
			return new AreaStyle( (BaseLineStyle)this.Border.Clone(), (BaseInterior)this.Interior.Clone() ) { StyleName = (string)this.StyleName.Clone() };
		}		

		/// <summary>
		/// Returns string representation of the object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return base.ToString()  + ": "+ this.Interior.ToString() + " " + this.Border.ToString();
		}

		/// <summary>
		/// Returns string representation of object given a style string type.
		/// </summary>
		/// <param name="stringType"></param>
		/// <returns></returns>
		public override string ToString( StyleStringType stringType )
		{
            switch (stringType)
            {
                case StyleStringType.MapBasic:
                    // MapBasic order is border first, then interior, while Verbose and plain
                    // ToString list the interior first.
                    return this.Border.ToString(stringType) + " " + this.Interior.ToString(stringType);
                case StyleStringType.Verbose:
                    return base.ToString() + "\n" + this.Interior.ToString(stringType) + this.Border.ToString(stringType);
                default:
                    return "";
            }
		}

		/// <summary>
		/// Determines if the object is equal to this object.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			
			AreaStyle as1 = obj as AreaStyle;
			if ((object)as1 == null)return false;
		
			// Children are compared with ==; unless their types overload that operator this is
			// reference identity, so two separately built but equal-valued styles differ.
			if(  base.Equals( obj ) &&
				this.Border == as1.Border &&
				this.Interior == as1.Interior )
				return true;

			return false;
		}
		
		/// <summary>
		/// Returns the hash code.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// XOR of the part hashes; swapping identical border and interior hashes cancels out,
			// which is allowed but weakens the hash.
			return base.GetHashCode()  ^ this.Border.GetHashCode() ^ this.Interior.GetHashCode() ;
		}

		/// <summary>
		/// Aplies properties supplied with AreaStyle.
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public bool ApplyStyle( AreaStyle style )
		{
			if ( style == null )throw new ArgumentNullException( "style" );

			// Events are suppressed while both children are updated, so at most one Changed is
			// raised for the whole apply; the previous flag is restored to support nesting.
			bool oldBlockEvents = blockEvents;
			blockEvents = true;

			// Both children are always applied; the results are kept in separate variables so the
			// fill is not skipped when the border already succeeded.
			bool bDoneLine = this.Border.ApplyStyle( style.Border );
			bool bDoneFill = this.Interior.ApplyStyle( style.Interior );

			blockEvents = oldBlockEvents;

			if( bDoneFill || bDoneLine )
				OnChanged();

			return ( bDoneFill || bDoneLine );	
		}

        /// <summary>
        /// Method that defines how to serialize the style to XML
        /// </summary>
        /// <returns></returns>
        protected override System.Xml.XmlElement StyleToXml()
        {
            return saver.SaveAreaStyle(this);
        }

        /// <summary>
        /// Tag under which the style is serialized
        /// </summary>
        protected override string SerializationTag
        {
            get
            {
                return _tagAreaStyleInnerXml;
            }
        }

        protected override Type Deserializer
        {
            get
            {
                return typeof(AreaStyleDeserializer);
            }
        }
    }
}
