/*
 * Holds font settings and converts them in both directions: one constructor reads a stub FontType,
 * and toXLS builds a new FontType from the current values. The background mode is kept boxed in an
 * object field, so a never-assigned mode (null) can be told apart from any enum value. The BGmode
 * getter and toXLS both branch on that. The style flags are plain booleans, so they always have a
 * value and are always written.
 */
using System;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Font information.
	/// </summary>
	public class Font
	{
		public virtual System.String Family
		{
			get
			{
				return m_family;
			}
			
			set
			{
				m_family = value;
			}
			
		}
		public virtual System.Int32 Size
		{
			get
			{
				return m_size;
			}
			
			set
			{
				m_size = value;
			}
			
		}
        /// <summary>
        /// Reads as NoValue when no mode has been assigned, so callers never get an unset
        /// value.
        /// </summary>
        public virtual com.teltatro.miaware.clientsdk.stub.StyleFilterEffectType BGmode
        {
            get
            {
                if (m_BGmode != null)
                    return (com.teltatro.miaware.clientsdk.stub.StyleFilterEffectType)m_BGmode;
                else
                    return com.teltatro.miaware.clientsdk.stub.StyleFilterEffectType.NoValue;
            }

            set
            {
                m_BGmode = value;
                // Only a non-transparent mode turns BGmodeSpecified on. Assigning NoValue
                // leaves the flag as it was, and this setter never clears it.
                if (m_BGmode != null && BGmode != com.teltatro.miaware.clientsdk.stub.StyleFilterEffectType.NoValue)
                {
                    isBGModeSpecified = true;
                }
            }
        }

        public bool BGmodeSpecified
        {
            get { return isBGModeSpecified; }
            set {isBGModeSpecified = value; }
        }

		public virtual System.String FGcolor
		{
			get
			{
				return m_FGcolor;
			}
			
			set
			{
				m_FGcolor = value;
			}
			
		}
		public virtual System.String BGcolor
		{
			get
			{
				return m_BGcolor;
			}
			
			set
			{
				m_BGcolor = value;
			}
			
		}
		public virtual System.Boolean Italic
		{
			get
			{
				// Returns the stored flag. A bool field is never null, so this is false until set,
				// and the same holds for Bold and Underline.
				return m_italic != null && m_italic == true;
			}
			
			set
			{
				m_italic = value;
			}
			
		}
		public virtual System.Boolean Bold
		{
			get
			{
				return m_bold != null && m_bold == true;
			}
			
			set
			{
				m_bold = value;
			}
			
		}
		public virtual System.Boolean Underline
		{
			get
			{
				return m_underline != null && m_underline == true;
			}
			
			set
			{
				m_underline = value;
			}
			
		}
		
		private System.String m_family;
		private System.Int32 m_size;
		private System.String m_FGcolor;
		private System.String m_BGcolor;
        /// <summary>
        /// Null until BGmode is first assigned; after that it holds a boxed StyleFilterEffectType.
        /// </summary>
        private System.Object m_BGmode;
        private System.Boolean isBGModeSpecified = false;
		private System.Boolean m_italic;
		private System.Boolean m_bold;
		private System.Boolean m_underline;

        public Font()
        {
        }

		public Font(com.teltatro.miaware.clientsdk.stub.FontType xlsFont)
		{
			if (xlsFont != null)
			{
				Family = xlsFont.family;
				// Int32.Parse throws if the stub's size is null or not an integer, so a font
				// without a usable size cannot be read in.
				Size = System.Int32.Parse(xlsFont.size);
				FGcolor = xlsFont.FGcolor;
				BGcolor = xlsFont.BGcolor;
                BGmode = (com.teltatro.miaware.clientsdk.stub.StyleFilterEffectType) xlsFont.BGmode;
                // Runs after the BGmode assignment, so the stub's own flag replaces whatever the
                // setter chose. Swapping the two lines would let any non-NoValue mode force the
                // flag on.
                BGmodeSpecified = xlsFont.BGmodeSpecified;
				m_bold = xlsFont.bold;
				m_italic = xlsFont.italic;
				m_underline = xlsFont.underline;
			}
		}

		/// <summary>
		/// Sets only family and size. The colours stay null, no background mode is assigned, and
		/// the style flags are false.
		/// </summary>
		public Font(System.String family, System.Int32 size)
		{
			Family = family;
			Size = size;
		}

		public virtual com.teltatro.miaware.clientsdk.stub.FontType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.FontType xlsFont = new com.teltatro.miaware.clientsdk.stub.FontType();
			
			if (Family != null)
				xlsFont.family = Family.ToString();
			// An int is never null, so size is always written, and an unset size goes out as "0".
			if (Size != null)
				xlsFont.size = Size.ToString();
			if (FGcolor != null)
				xlsFont.FGcolor = FGcolor;
			if (BGcolor != null)
				xlsFont.BGcolor = BGcolor;

            // Transparent is never sent. The mode and its Specified flag are written only when a
            // mode was assigned and it is not NoValue.
            if ((m_BGmode != null) && BGmode != com.teltatro.miaware.clientsdk.stub.StyleFilterEffectType.NoValue)
            {
                // The flag written here is decided by the stored mode alone; the BGmodeSpecified
                // property is not consulted.
                xlsFont.BGmodeSpecified = true;
                xlsFont.BGmode = BGmode;
            }

			// These bool checks always pass, so bold, italic and underline are sent on every call,
			// as false when never set.
			if (m_bold != null)
				xlsFont.bold = m_bold;
			if (m_italic != null)
				xlsFont.italic = m_italic;
			if (m_underline != null)
				xlsFont.underline = m_underline;

			return xlsFont;
		}
	}
}
