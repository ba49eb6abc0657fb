/*
 * Replaces the selected ReplaceableText with ordinary layout text. It creates text at the same
 * bounds with the current display text. It then removes the replaceable feature by its key and
 * adds the new text with a TextStyle built from the same font.
 */
using	TeltaTro.Layout;
using	TeltaTro.Windows.Application;
using	TeltaTro.Windows.Commands;
using	TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Text;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Converts ReplaceableText to static text on the selected Layout.
	/// </summary>
	public sealed class LayoutConvertReplaceableToStaticText : LayoutReplaceableTextCommandBase
	{
		public static readonly LayoutConvertReplaceableToStaticText Instance = new LayoutConvertReplaceableToStaticText();
		
		private LayoutConvertReplaceableToStaticText()
		{
			SetEnabled(false);
			Attach();
		}
	
		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				TeltaTro.Layout.Layout layout = layoutView.LayoutControl.LayoutDoc;
				// Only the family name and point size carry over; the colour is copied on the next
				// line, and no other font attribute is set.
				Font font = new Font(ReplaceableText.Font.FontFamily.Name, ReplaceableText.Font.SizeInPoints);
				font.ForeColor = ReplaceableText.FontColor;
				LegacyText text = TextFactory.CreateLayoutText(layout, layout.PaperScale, ReplaceableText.Bounds, ReplaceableText.DisplayText, 0, font);
				// The feature is removed through a LayoutFeature wrapper built from the
				// ReplaceableText key, not from the selection.
				layout.Features.Remove(new LayoutFeature(ReplaceableText.Key, layout));
				layout.Features.Add(text, new TextStyle(font));
			}
		}
	}
}
