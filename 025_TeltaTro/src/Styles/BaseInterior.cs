using System;
using System.Security.Permissions;
using System.Xml;

namespace TeltaTro.Styles
{
	/// <summary>
	/// It is a base class for the necessary <see cref="AreaStyle.Interior"/> types. <see cref="SimpleInterior"/> one of its derivative.
	/// </summary>
	public abstract class  BaseInterior : Style, IApplyStyle 
	{
        /// <summary>
        /// Must match the tag in FillStyleDeserializer so that saved interiors can be found again.
        /// </summary>
        const string _tagFillStyleInnerXml = "InteriorInnerXml";

		///<summary>
		/// apply any possible style properties to this instance, ignoring not applicbale properties
		///</summary>
		///<param name="style">style to apply from</param>
		///<returns>true if the style is accepted.</returns>
		public abstract bool ApplyStyle( BaseInterior style );
		
		/// <summary>
		/// which attributes apply for this style
		/// </summary>
		public abstract StyleAttributes.InteriorAttributes Attributes
		{
			get; 
			set;
		}
		///<summary>
		/// check if the supplied atttributes apply for this style
		///</summary>
		///<param name="attributes">attribute to check</param>
		///<param name="status">true or false</param>
		///<returns> true if the attributes currenlty set on the style</returns> 
		public abstract bool CheckAttributes( StyleAttributes.InteriorAttributes attributes, bool status );
		
		///<summary>
		/// check if the supplied atttributes apply for this style
		///</summary>
		///<param name="attributes">attribute to check</param>
		///<returns>true if the attributes currenlty set on the style</returns> 
		public virtual bool CheckAttributes( StyleAttributes.InteriorAttributes attributes )
		{
			// The single-argument form checks that every given flag is set.
			return CheckAttributes( attributes, true );
		}

		/// <summary>
		/// apply any possible attributes from this style to another
		/// </summary>
		public abstract void SetApplyAll();
		
		/// <summary>
		/// do not apply the attributes of this style on anyother styles
		/// </summary>
		public abstract void SetApplyNone();
		 
		/// <summary>
		/// check if this instance applies all the attributes to other instances
		/// </summary>
		/// <returns></returns>
		public abstract bool IsApplyAll
		{
			get ;
		}
		
		/// <summary>
		/// check if this instance applies no attributes to other instances
		/// </summary>
		/// <returns></returns>
		public abstract bool IsApplyNone
		{
			get;
		}


        /// <summary>
        /// How to serialize the style to XML
        /// </summary>
        protected override System.Xml.XmlElement StyleToXml()
        {
            return saver.SaveInteriorStyle(this);
        }

        /// <summary>
        /// method to return tag (exact name of the node) under which the wrapped thing will be saved
        /// </summary>
        protected override string SerializationTag
        {
            get
            {
                return _tagFillStyleInnerXml;
            }
        }

        protected override Type Deserializer
        {
            get
            {
                return typeof(FillStyleDeserializer);
            }
        }
    }
}
