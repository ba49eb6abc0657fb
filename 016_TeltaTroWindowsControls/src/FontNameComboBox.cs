using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using TeltaTro;
using TeltaTro.Engine;
using TeltaTro.Styles;




namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A comboxbox that displays fonts names.
	/// </summary>
	/// <remarks>
	/// AN example for a combox box with all installed fonts would be:
	/// <code lang="C#">
	/// <![CDATA[
	/// TeltaTro.Windows.Controls.FontNameComboBox m_fontPreview = new 
	///                      TeltaTro.Windows.Controls.FontNameComboBox();
	/// this.Controls.Add( m_fontPreview );  
	/// m_fontPreview.Items.Clear();
	/// 
	/// TeltaTro.Styles.TrueTypeFontInfoRepository fonts = TeltaTro.Engine.Session.Current.StyleRepository.TrueTypeFontInfoRepository;
	/// foreach( TeltaTro.Styles.TrueTypeFontInfo fontInfo in fonts )
	/// {
	/// 		m_fontPreview.Items.Add( fontInfo.FontFamilyName );
	/// }
	/// 
	/// if( m_fontPreview.Items[0] != null )
	///		m_fontPreview.Text = m_fontPreview.Items[0].ToString ();
	/// ]]>
	/// </code></remarks>
	public class FontNameComboBox : System.Windows.Forms.ComboBox, ISupportInitialize
	{
		public FontNameComboBox()
		{
			// DropDownList keeps users from typing a name that isn't in the list. The new
			// DropDownStyle and Sorted properties only have getters, so these values stay fixed.
			base.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			base.Sorted = true;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		/// <summary>
		/// This is always ComboBoxStyle.DropDownList.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public new System.Windows.Forms.ComboBoxStyle DropDownStyle
		{
			get{ return base.DropDownStyle;}
		}

		/// <summary>
		/// This is always true.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool Sorted
		{
			get{return  base.Sorted;}
		}

		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Windows.Forms.ComboBox.ObjectCollection Items
		{
			get{ return base.Items;}
		}

		private TeltaTro.Windows.Resources _resources;
		/// <summary>
		/// The resource mananager
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected TeltaTro.Windows.Resources Resources
		{
			get
			{
				if( _resources == null )
					_resources = TeltaTro.Windows.Resources.GetResources ();

				return _resources;
			}
		}
		/// <summary>
		/// Refills the list from the engine's font repository. It does nothing in the designer or
		/// before EndInit has run, so setting SymbolFontsOnly during form initialization doesn't
		/// touch the engine session; the fill happens once, in EndInit.
		/// </summary>
		private void Setup()
		{
			// _bInitialized starts false, so a control created in code without BeginInit/EndInit
			// stays empty until EndInit is called.
			if ( this.DesignMode == true || _bInitialized == false )
				return;

			this.Items.Clear ();
			TeltaTro.Styles.TrueTypeFontInfoRepository  listFonts = TeltaTro.Engine.Session.Current.StyleRepository.TrueTypeFontInfoRepository;
			if( this.SymbolFontsOnly == true )
			{
				System.Collections.IEnumerator enu = listFonts.GetSymbolFontInfoEnumerator();
				while( enu.MoveNext() )
				{
					TeltaTro.Styles.TrueTypeFontInfo   info=(TeltaTro.Styles.TrueTypeFontInfo)enu.Current;
					this.Items.Add ( info.FontFamilyName );
				}
				// The two built-in symbol sets are added as resource strings after the symbol
				// fonts; because Sorted is true, they are placed alphabetically rather than at the
				// end.
				this.Items.Add( this.Resources.GetString( "FontNameComboBox.TeltaTro30Compatible" ) );
				this.Items.Add( this.Resources.GetString( "FontNameComboBox.CustomSymbols" ) );

			}
			else
			{
				foreach( TeltaTro.Styles.TrueTypeFontInfo fontInfo in listFonts )
					this.Items.Add ( fontInfo.FontFamilyName );
			}

			// An empty repository leaves the list empty and Text unchanged. Otherwise the first
			// entry in sorted order is selected.
			if( this.Items.Count > 0 && this.Items[0] != null )
				this.Text = this.Items[0].ToString ();

		}


		private bool _bSymbolFontsOnly	= false;
		/// <summary>
		/// set to true to show only symbol fonts; default value is false
		/// </summary>
		[DefaultValue(false)]
		public bool SymbolFontsOnly
		{
			get { return _bSymbolFontsOnly;}
			set
			{
				// Every assignment rebuilds the list, even when the value is the same, and the
				// current selection is reset to the first entry.
				_bSymbolFontsOnly = value;
				Setup();
			}
		}
		private bool _bInitialized	= false;
		#region ISupportInitialize Members

		public void BeginInit()
		{
			_bInitialized = false;
		}

		public void EndInit()
		{
			_bInitialized = true;
			Setup();

		}

		#endregion
	}
}
