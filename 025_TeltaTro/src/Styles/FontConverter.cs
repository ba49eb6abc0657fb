/*
 * Converts between separate text settings and one packed uint of core font style flags.
 * AllStylesToCoreStyles builds the word from zero. Each XToCoreStyle method sets or clears only
 * its own bits and returns the rest unchanged, so calls can be chained on one value, and the
 * CoreStyleTo methods read the bits back. Text effects also depend on the font's back color and on
 * an opaque flag kept outside the word.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	internal class FontConverter
	{
		/// <summary>
		/// None is 0 and All is the OR of the nine named flags.
		/// </summary>
		[FlagsAttribute]
		private enum CoreFontStyles
		{
			None = 0x0000,
			Bold = 0x0001,
			Italic = 0x0002,
			Under = 0x0004,
			Strikeout = 0x0008,
			Outline = 0x0010,
			Shadow = 0x0020,
			Halo = 0x0100,
			AllCaps = 0x0200,
			DblSpace = 0x0400,
			All = Bold | Italic | Under | Strikeout | Outline | Shadow | Halo | AllCaps | DblSpace,
		}
		
		internal FontConverter()
		{
		}

		/// <summary>
		/// Only Halo is encoded from texteffect here: Box is ignored and Outline is never set. For
		/// example, Italic, Bold and Underline give 0x0002 | 0x0001 | 0x0004 = 0x0007.
		/// </summary>
		public uint AllStylesToCoreStyles( FontFaceStyle fontstyle, FontWeight fontweight,
			TextEffect texteffect, TextDecoration textdecoration, TextCase textcase, bool shadow, bool expanded )
		{
			uint coreStyle = (uint)CoreFontStyles.None;
            
			if( fontstyle == FontFaceStyle.Italic )
				coreStyle |= (uint)CoreFontStyles.Italic;
			
			if( fontweight == FontWeight.Bold )
				coreStyle |= (uint)CoreFontStyles.Bold;

			if( texteffect == TextEffect.Halo )
				coreStyle |= (uint)CoreFontStyles.Halo;

			if( (textdecoration & TextDecoration.Underline) > 0 )
				coreStyle |= (uint)CoreFontStyles.Under;

			if( ( textdecoration & TextDecoration.Strikeout) > 0 )
				coreStyle |= (uint)CoreFontStyles.Strikeout;

			if( textcase == TextCase.AllCaps )
				coreStyle |= (uint)CoreFontStyles.AllCaps;

			if( shadow == true )
				coreStyle |= (uint)CoreFontStyles.Shadow;

			if( expanded == true )
				coreStyle |= (uint)CoreFontStyles.DblSpace;

			return coreStyle;
		}


		public FontFaceStyle CoreStyleToFontFaceStyle( uint style )
		{
			FontFaceStyle fontstyle = FontFaceStyle.Normal;
			if( ( style & (uint)CoreFontStyles.Italic) > 0 )
				fontstyle = FontFaceStyle.Italic;
			return fontstyle;
		}

		/// <summary>
		/// Only the Italic bit changes, so Normal applied to 0x0003 returns 0x0001.
		/// </summary>
		public uint FontFaceStyleToCoreStyle( FontFaceStyle fontstyle, uint style )
		{
			if( fontstyle == FontFaceStyle.Italic )
				style |= (uint)CoreFontStyles.Italic;
			else
				style &= ~(uint)CoreFontStyles.Italic;
	
			return style;
		}
		

		public FontWeight CoreStyleToFontWeight( uint style )
		{
			FontWeight fontweight = FontWeight.Normal;
			if( ( style & (uint)CoreFontStyles.Bold) > 0 )
				fontweight = FontWeight.Bold;
			return fontweight;
		}

		public uint FontWeightToCoreStyle( FontWeight fontweight, uint style )
		{
			if( fontweight == FontWeight.Bold )
				style |= (uint)CoreFontStyles.Bold;
			else
				style &= ~(uint)CoreFontStyles.Bold;
	
			return style;
		}

		/// <summary>
		/// Later checks override earlier ones. The Halo bit, or the Outline bit on a black back
		/// color, gives Halo, but bOpaque true always yields Box. For example, 0x0010 with black
		/// BackColor and bOpaque false returns Halo.
		/// </summary>
		public TextEffect CoreStyleToTextEffect( Font font, uint style, bool bOpaque )
		{
			TextEffect textEffect = TextEffect.None;
			if( ( style & (uint)CoreFontStyles.Halo) > 0 )
				textEffect = TextEffect.Halo;

			if( IsRGBBlackColor( font.BackColor ) && ( ( style & (uint)CoreFontStyles.Outline) > 0 ) )
				textEffect = TextEffect.Halo;
        
			if( bOpaque == true )
				textEffect = TextEffect.Box;
			
			return textEffect;
		}

		/// <summary>
		/// Alpha is not compared, so transparent black also counts as black.
		/// </summary>
		private bool IsRGBBlackColor( System.Drawing.Color color )
		{
			if( color.R == 0 && color.G == 0 && color.B == 0 )
				return true;
            
			return false;
		}
		
		public uint TextEffectToCoreStyle( Font font, TextEffect texteffect, uint style, ref bool bOpaque )
		{
			// A halo on a black background is stored as Outline, otherwise as Halo. Clearing
			// removes both Halo and Outline.
			if( ( texteffect & TextEffect.Halo ) > 0 )
				if( IsRGBBlackColor( font.BackColor ) )
					style |= (uint)CoreFontStyles.Outline;
				else
					style |= (uint)CoreFontStyles.Halo;
			else
				style &= ~(uint)( CoreFontStyles.Halo | CoreFontStyles.Outline );
							
			// bOpaque is assigned on every call, true only when texteffect contains the Box bit.
			if( ( texteffect & TextEffect.Box ) > 0 )
				bOpaque = true;
			else
				bOpaque = false;

			return style;
		}
		
		/// <summary>
		/// This is an equality test, unlike the bit test above, so Box combined with another flag
		/// returns false.
		/// </summary>
		public bool TextEffectToOpqaue( TextEffect texteffect )
		{
			return texteffect == TextEffect.Box;
		}


		/// <summary>
		/// The two bits are read independently, so 0x000C yields Underline | Strikeout.
		/// </summary>
		public TextDecoration CoreStyleToTextDecoration( uint style )
		{
			TextDecoration td = TextDecoration.None;
			if( ( style & (uint)CoreFontStyles.Under) > 0 )
				td |= TextDecoration.Underline;
			if( ( style & (uint)CoreFontStyles.Strikeout) > 0 )
				td |= TextDecoration.Strikeout;
			return td;
		}

		public uint TextDecorationToCoreStyle( TextDecoration textdecoration, uint style )
		{
			if( ( textdecoration & TextDecoration.Underline ) > 0 )
				style |= (uint)CoreFontStyles.Under;
			else
				style &= ~(uint)CoreFontStyles.Under;
	
			if( ( textdecoration & TextDecoration.Strikeout ) > 0 )
				style |= (uint)CoreFontStyles.Strikeout;
			else
				style &= ~(uint)CoreFontStyles.Strikeout;
	
			return style;
		}

		public TextCase CoreStyleToTextCase( uint style )
		{
			TextCase tc = TextCase.Default;
			if( ( style & (uint)CoreFontStyles.AllCaps) > 0 )
				tc = TextCase.AllCaps;
			return tc;
		}

		public uint TextCaseToCoreStyle( TextCase textcase, uint style )
		{
			if( textcase == TextCase.AllCaps )
				style |= (uint)CoreFontStyles.AllCaps;
			else
				style &= ~(uint)CoreFontStyles.AllCaps;
	
			return style;
		}

		/// <summary>
		/// Convert.ToInt16 rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14. Any
		/// overflow, including large negatives such as -40000, becomes short.MaxValue.
		/// </summary>
		public short DoubleToShort( double size )
		{
			short iSize = 0;
			try
			{
				iSize = System.Convert.ToInt16( size );
			}
			catch( System.OverflowException )
			{
				iSize = short.MaxValue;
			}
			return iSize;
		}
	}
}
