/*
 * Turns a text of style clauses (Line, Pen, Brush, Symbol, Font, each followed by a parenthesised
 * argument list) into one CompositeStyle. FromMBString walks the text clause by clause: it looks
 * at the keyword at the front, hands the whole remaining text to a From…Clause parser, and then
 * uses NextClause to cut everything up to the first ")". Each parser gets its arguments from
 * ConvertToParamList and picks a form by how many arguments there are. Bad counts come back as
 * ArgumentException.
 */
using System;
using System.Drawing;
using System.Collections;

namespace TeltaTro.Styles
{
	public class StyleFactory
	{
		/// <summary>
		/// Bit flags packed into one integer style argument. No member has 0x40 or 0x80, so no
		/// check here ever tests those bits.
		/// </summary>
		[Flags()]
		enum MBFontStyles {
         	None = 0x0,
         	Bold = 0x1,
         	Italic = 0x2,
         	Under = 0x4,
         	Strikeout = 0x8,
         	Outline = 0x10,
         	Shadow = 0x20,
         	Halo = 0x100,
         	AllCaps = 0x200,
         	DblSpace = 0x400,
         	All = Bold|Italic|Under|Strikeout|Outline|Shadow|Halo|AllCaps|DblSpace,
		}

		public StyleFactory()
		{
		}

		/// <summary>
		/// Builds a composite from a clause string. For example, "Pen (1,2,0) Brush (2,255)" yields
		/// an AreaStyle, while "Pen (1,2,0)" alone yields a LineStyle. Empty or whitespace-only
		/// input, or input with no recognised clause, throws.
		/// </summary>
		public CompositeStyle FromMBString(string mbClause)
		{	
			CompositeStyle retVal = new CompositeStyle(new SimpleLineStyle());
			// The line style starts out null, so it is only set when a Line or lone Pen clause is
			// found.
			retVal.LineStyle = null;			

			// Cleared by any recognised clause. Unknown clauses are skipped and leave it set.
			bool failed = true;

			string remainingSubClause = mbClause.Trim();

			while (remainingSubClause.Length > 0)
			{			
				// Each branch parses the clause at the front, then moves past its first ")". This
				// keeps the loop going until the text is used up.
				if (remainingSubClause.StartsWith("Line",StringComparison.OrdinalIgnoreCase))
				{
					retVal.LineStyle = FromPenClause(remainingSubClause);
					remainingSubClause = NextClause(remainingSubClause);
					failed = false;
				}
				else if (remainingSubClause.StartsWith("Pen",StringComparison.OrdinalIgnoreCase))
				{
					SimpleLineStyle lineStyle = FromPenClause(remainingSubClause);
					remainingSubClause = NextClause(remainingSubClause);

					// A Pen followed right away by a Brush is the outline of an area. Otherwise
					// the Pen is a plain line style.
					if (NextClauseIsBrush(remainingSubClause))
					{
						SimpleInterior interiorStyle = FromBrushClause(remainingSubClause);
						retVal.AreaStyle = new AreaStyle(lineStyle, interiorStyle);
						remainingSubClause = NextClause(remainingSubClause);
						failed = false;
					}
					else
					{
						retVal.LineStyle = lineStyle;
						failed = false;
					}
				}
				else if (remainingSubClause.StartsWith("Symbol",StringComparison.OrdinalIgnoreCase))
				{
					retVal.SymbolStyle = FromSymbolClause(remainingSubClause);
					remainingSubClause = NextClause(remainingSubClause);
					failed = false;
				}
				else if (remainingSubClause.StartsWith("Brush",StringComparison.OrdinalIgnoreCase))
				{
					// Brush clauses should always follow a Pen clause and therefore are handled above
					throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.StyleFactory.BrushClause"));
				}
				else if (remainingSubClause.StartsWith("Font",StringComparison.OrdinalIgnoreCase))
				{					
					Font fontStyle = FromFontClause(remainingSubClause);
					remainingSubClause = NextClause(remainingSubClause);

					TextStyle textStyle = null;
					
					// A Pen straight after a Font becomes the text's callout line.
					if (NextClauseIsPen(remainingSubClause))
					{						
						SimpleLineStyle lineStyle = FromPenClause(remainingSubClause);
						textStyle = new TextStyle(fontStyle, lineStyle);

						remainingSubClause = NextClause(remainingSubClause);
					}
					else
					{
						textStyle = new TextStyle(fontStyle);
					}

					retVal.TextStyle = textStyle;
					failed = false;
				}
				else
				{
					// An unknown keyword is dropped up to its ")". If there is no ")", NextClause
					// returns "" and the loop ends.
					remainingSubClause = NextClause(remainingSubClause);
				}					
			}			

			if (failed)
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.StyleFactory.InvalidClause"));			
	
			return retVal;
		}

		bool NextClauseIsBrush(string clause)
		{
			if (clause.StartsWith("Brush",StringComparison.OrdinalIgnoreCase))
				return true;
			return false;
		}

		bool NextClauseIsPen(string clause)
		{
			if (clause.StartsWith("Pen",StringComparison.OrdinalIgnoreCase))
				return true;
			return false;
		}

		/// <summary>
		/// Drops everything up to and including the first ")", plus any whitespace that follows.
		/// With no ")" it returns "".
		/// </summary>
		string NextClause(string clause)
		{
			int index = clause.IndexOf(")");
			if (index == -1)
				return "";

			return clause.Remove(0,index+1).TrimStart();
		}

		/// <summary>
		/// Pulls out the arguments between the first "(" and the next ")". At most one
		/// double-quoted string is taken out first and added last. The rest is split on spaces and
		/// commas, and empty pieces are dropped. For example, ("Arial",1,10,0) becomes [1, 10, 0,
		/// Arial]. An empty quoted string adds nothing.
		/// </summary>
		ArrayList ConvertToParamList(string clause)
		{
			int iStart = clause.IndexOf("(");
			int iEnd = clause.IndexOf(")",iStart+1);
			// If there is no "(", the search for ")" starts at index 0, so a missing "(" or ")"
			// lands here either way.
			if ((iStart == -1) || (iEnd == -1))
				throw new ArgumentException();
			
			// Take out any params
			string paramList = clause.Substring(iStart+1,iEnd-(iStart+1));

			// Take out string in quotes
			string quotedStringParam = "";			
			iStart = paramList.IndexOf("\"");
			if (iStart != -1)
			{				
				iEnd = paramList.IndexOf("\"",iStart+1);
				if (iEnd != -1) // If there are not two quotes, our av parsing does not work
				{
					quotedStringParam = paramList.Substring(iStart+1,iEnd - (iStart+1));
					paramList = paramList.Remove(iStart, iEnd-iStart+1);
				}
				else
				{
					throw new ArgumentException();
				}				
			}
					
			ArrayList av = new ArrayList();
		
			char[] charArray = {' ',','};
			string[] subStrings = paramList.Split(charArray);

			foreach (string param in subStrings)
			{				
				if (param.Trim() != "")
					av.Add(param);
			}

			if (quotedStringParam.Length > 0)
				av.Add(quotedStringParam);
			
			return av;
		}

		/// <summary>
		/// Needs exactly three arguments: width, pattern and color.
		/// </summary>
		SimpleLineStyle FromPenClause(string clause)
		{
			ArrayList paramList = ConvertToParamList(clause);


			if (paramList.Count == 3)
			{				
				double lineWidth = Convert.ToDouble(paramList[0]);
				LineWidth lw;
				// Widths below 10 are pixels. Larger values encode points as (w-10)/10, so 15
				// gives 0.5 point.
				if (lineWidth < 10)
					lw = new LineWidth(lineWidth,LineWidthUnit.Pixel);
				else
					lw = new LineWidth((lineWidth-10)/10.0, LineWidthUnit.Point);
				
				int lineType = Convert.ToInt16(paramList[1]);
				bool endCap = false;
				// A pattern above 128 carries the end-cap flag. For example, 130 becomes pattern 2
				// with end caps, while exactly 128 is kept as is.
				if (lineType > 128)
				{
					endCap = true;
					lineType -= 128;
				}
				
				// The color value holds only RGB with no alpha byte, so the color is made fully
				// opaque.
				int lineColor = Convert.ToInt32(paramList[2]);

				return new SimpleLineStyle(lw, lineType, Color.FromArgb(255, Color.FromArgb(lineColor)), endCap);
			}

			throw new ArgumentException(
				String.Format(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.StyleFactory.InvalidParamCountInClause"),clause));
		}

		/// <summary>
		/// Takes pattern, fore color and an optional back color. With two arguments, the back color
		/// is white and the interior is transparent. A third argument gives an opaque back color.
		/// </summary>
		SimpleInterior FromBrushClause(string clause)
		{
			ArrayList paramList = ConvertToParamList(clause);
			        
			if (paramList.Count == 2 || paramList.Count == 3)
			{		
				short pattern = Convert.ToInt16(paramList[0]);
				int foreColor = Convert.ToInt32(paramList[1]);
				int backColor = Color.White.ToArgb();
				bool transparent = true;

				if (paramList.Count == 3)
				{
					backColor = Convert.ToInt32(paramList[2]);
					transparent = false;
				}
					
				// The integer colors carry no alpha, so alpha is forced to 255.
				return new SimpleInterior((int)pattern, Color.FromArgb(255, Color.FromArgb(foreColor)), Color.FromArgb(255, Color.FromArgb(backColor)), transparent);
			}

			throw new ArgumentException(
				String.Format(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.StyleFactory.InvalidParamCountInClause"),clause));
		}

		/// <summary>
		/// Chooses the symbol type by argument count: four means bitmap, six means font, and
		/// anything else goes to the vector form, which accepts only three. Any ArgumentException
		/// raised inside, including out-of-range values from the style constructors, is rethrown
		/// with one message naming the clause.
		/// </summary>
		BasePointStyle FromSymbolClause(string clause)
		{
			try
			{
				ArrayList paramList = ConvertToParamList(clause);
									
				if (paramList.Count == 4)
					return FromCustomSymbolParams(paramList);
				else if (paramList.Count == 6)
					return FromFontSymbolParams(paramList);

				return FromVectorSymbolParams(paramList);	
			}
			catch (ArgumentException)
			{
				throw new ArgumentException(
					String.Format(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.StyleFactory.InvalidParamCountInClause"),clause));
			}
			
		}

		/// <summary>
		/// Arguments are color, size, style code and file name.
		/// </summary>
		BitmapPointStyle FromCustomSymbolParams(ArrayList listParams)
		{
			if (listParams.Count == 4)
			{
				// Color
				int color = Convert.ToInt32(listParams[0]);

				// Size
				double pointSize = Convert.ToDouble(listParams[1]);

				// Style
				int iStyle = Convert.ToInt32(listParams[2]);
				// Style codes 1 and 2 each set one flag and 3 sets both. Any other code leaves
				// BitmapStyles.None.
				BitmapStyles styles = BitmapStyles.None;
				if (iStyle == 1)
					styles = BitmapStyles.ShowWhiteBackground;
				else if (iStyle == 2)
					styles = BitmapStyles.ApplyColor;
				else if (iStyle == 3)
					styles = BitmapStyles.ShowWhiteBackground | BitmapStyles.ApplyColor;

				// Filename
				string filename = listParams[3].ToString();

				return new BitmapPointStyle(filename, styles, Color.FromArgb(255, Color.FromArgb(color)), pointSize);
			}

			return new BitmapPointStyle();
		}

		/// <summary>
		/// Arguments are code, color, size, style bits, rotation and typeface name.
		/// </summary>
		FontPointStyle FromFontSymbolParams(ArrayList listParams)
		{
			if (listParams.Count == 6)
			{
				// Halo color
				Color color = Color.White;

				// Code
				short code = Convert.ToInt16(listParams[0]);

				// Color
				int foreColor = Color.FromArgb(255, Color.FromArgb(Convert.ToInt32(listParams[1]))).ToArgb();

				// Pointsize
				double pointSize = Convert.ToDouble(listParams[2]);

				// Font Style
				int iStyles = Convert.ToInt32(listParams[3]);

				// Rotation
				short rotation = (short) (Convert.ToInt16(listParams[4]) * 10);

				// Typeface name
				string typefaceName = listParams[5].ToString();
			
				// The style bits are read as in FromFontClause, but here the halo color also
				// depends on them.
				FontFaceStyle faceStyle = FontFaceStyle.Normal;
				if ( ( iStyles & (int) MBFontStyles.Italic ) > 0 )
					faceStyle = FontFaceStyle.Italic;

				FontWeight fontWeight = FontWeight.Normal;
				if ( ( iStyles & (int) MBFontStyles.Bold ) > 0 )
					fontWeight = FontWeight.Bold;

				TextEffect effect = TextEffect.None;
				// Halo wins over Outline. Both give the Halo effect, but Halo paints it white and
				// Outline paints it black. For example, bits 0x101 give a bold font with a white
				// halo.
				if ( ( iStyles & (int) MBFontStyles.Halo ) > 0 )
				{
					effect |= TextEffect.Halo;
					color = Color.White;
				}
				else if ( ( iStyles & (int) MBFontStyles.Outline ) > 0 )
				{
					effect |= TextEffect.Halo;
					color = Color.Black;
				}

				TextDecoration deco = TextDecoration.None;
				if ( ( iStyles & (int) MBFontStyles.Under ) > 0 )
					deco |= TextDecoration.Underline;
				if ( ( iStyles & (int) MBFontStyles.Strikeout ) > 0 )
					deco |= TextDecoration.Strikeout;

				TextCase textCase = TextCase.Default;
				if ( ( iStyles & (int) MBFontStyles.AllCaps ) > 0 )
					textCase = TextCase.AllCaps;

				bool shadow = ( iStyles & (int) MBFontStyles.Shadow ) > 0;
				bool dblSpace = ( iStyles & (int) MBFontStyles.DblSpace ) > 0;

				Font font = new Font(typefaceName,
					pointSize,
					Color.FromArgb(foreColor), 
					color,
					faceStyle,
					fontWeight,
					effect,
					deco,
					textCase,
					shadow,
					dblSpace);

				return new FontPointStyle(code, font, rotation, Color.FromArgb(foreColor), pointSize);
			}

			return new FontPointStyle();
		}

		/// <summary>
		/// Arguments are code, color and size. The range checks happen in the
		/// SimpleVectorPointStyle constructor.
		/// </summary>
		SimpleVectorPointStyle FromVectorSymbolParams(ArrayList listParams)
		{
			if (listParams.Count == 3)
			{
				short code = Convert.ToInt16(listParams[0]);
				int color = Convert.ToInt32(listParams[1]);
				double pointSize = Convert.ToDouble(listParams[2]);

				return new SimpleVectorPointStyle(code, Color.FromArgb(255, Color.FromArgb(color)), pointSize);
			}

			throw new ArgumentException();
		}

		// Helper methods
		Font FromFontClause(string clause)
		{
			ArrayList av = ConvertToParamList(clause);

			// Arguments are style bits, size, fore color, an optional back color, and then the
			// quoted name. ConvertToParamList always moves the quoted name to the end.
			if (av.Count == 4 || av.Count == 5)
			{
				Font fontStyle = new Font();

				// Typeface name is always the last param
				int iPos = av.Count - 1;
				fontStyle.Name = Convert.ToString(av[iPos]);

				// Mapbasic style value (unique value that was encoded in MapBasic
				// into integer
				int iStyleValue = Convert.ToInt32(av[0]);
				
				// Font-styles
				FontFaceStyle faceStyle = FontFaceStyle.Normal;
				if ( ( iStyleValue & (int) MBFontStyles.Italic ) > 0 )
					faceStyle = FontFaceStyle.Italic;
				fontStyle.FontFaceStyle = faceStyle;

				// Font-weight
				FontWeight fontWeight = FontWeight.Normal;
				if ( ( iStyleValue & (int) MBFontStyles.Bold ) > 0 )
					fontWeight = FontWeight.Bold;
				fontStyle.FontWeight = fontWeight;			

				// Text-effect
				TextEffect effect = TextEffect.None;
				// Outline maps to the same Halo effect as Halo. No halo color is set here.
				if ( ( iStyleValue & (int) MBFontStyles.Halo ) > 0 )
					effect |= TextEffect.Halo;
				else if ( ( iStyleValue & (int) MBFontStyles.Outline ) > 0 )
					effect |= TextEffect.Halo;					
				fontStyle.TextEffect = effect;

				// Text-decoration
				TextDecoration deco = TextDecoration.None;
				if ( ( iStyleValue & (int) MBFontStyles.Under ) > 0 )
					deco |= TextDecoration.Underline;
				if ( ( iStyleValue & (int) MBFontStyles.Strikeout ) > 0 )
					deco |= TextDecoration.Strikeout;
				fontStyle.TextDecoration = deco;

				// Text-case
				TextCase textCase = TextCase.Default;
				if ( ( iStyleValue & (int) MBFontStyles.AllCaps ) > 0 )
					textCase = TextCase.AllCaps;
				fontStyle.TextCase = textCase;
				
				// Booleans
				fontStyle.Shadow = ( iStyleValue & (int) MBFontStyles.Shadow ) > 0;
				fontStyle.DblSpace = ( iStyleValue & (int) MBFontStyles.DblSpace ) > 0;

				// Font-Size
				fontStyle.Size = Convert.ToDouble(av[1]);

				// Forecolor
				int iColor = Convert.ToInt32(av[2]);
				fontStyle.ForeColor = Color.FromArgb(255, Color.FromArgb(iColor));
				
				// Backcolor was specified
				if (av.Count == 5)
				{
					iColor = Convert.ToInt32(av[3]);
					// A back color of -1 means transparent, and so does leaving the back color
					// out.
					if (iColor == -1)
						fontStyle.BackColor = Color.Transparent;
					else
						fontStyle.BackColor = Color.FromArgb(255, Color.FromArgb(iColor));
				}
				else
				{
					fontStyle.BackColor = Color.Transparent;
				}

				return fontStyle;
			}

			throw new ArgumentException(
				String.Format(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.StyleFactory.InvalidParamCountInClause"),clause));
		}			
	}
}
