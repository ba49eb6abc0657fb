/*
 * Offers a multi-select string selector for picking gridding output fields, with its caption
 * loaded from localized resources, plus an integer property set to 100.
 */
using System;
using System.Text;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
	public class SelectedFields : ValidatableViewModel
	{
		private SelectorVM<String> _griddingOutputFields;

		public SelectedFields()
		{
			// Created once here and exposed only through a getter, so callers change the selection
			// on this instance rather than replacing it.
			_griddingOutputFields
				= new SelectorVM<String>
				{
					IsMultiSelectionMode = true,
					Caption =
						TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString(
							"Gridding_SelectField_DefaultCaption")
				};
			MyText = 100;
		}

		/// <summary>
		/// Lets users choose output fields
		/// </summary>
		[LocalizedCategory("Category_Input")]
		[System.ComponentModel.Browsable(true)]
		[LocalizedDescription("Gridding_SelectFields_Description")]
		[LocalizedDisplayName("Gridding_SelectFields")]
		[PropertyId("ID_Gridding_Columns")]
		public SelectorVM<String> GriddingOutputFields
		{
			get
			{
				return _griddingOutputFields;
			}
		}

		public int MyText { get; set; } 

	}
}
