/*
 * Builds marketplace search entries and opens a chosen product in the marketplace client.
 * BuildMarketplaceSearchData turns repository items into MarketplaceSearchData entries whose Tag
 * is the store id. Executing an entry calls ExecuteMarketplaceCommand, which first makes sure the
 * Marketplace application is loaded and then sends a navigation command URI to the host.
 */
using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.RepoImplementations;
using TeltaTro.Types;
using QuickSearchAddin.Properties;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace QuickSearchAddin
{
	public class MarketplaceSearch
	{
		private const string MarketplaceManagerMbxBaseName = "Marketplace";

		public static ObservableCollection<ISearchData> BuildMarketplaceSearchData(string miProVersion)
		{
			var marketplaceSearchData = new ObservableCollection<ISearchData>();

			var searchItems = RepositoryFactory.Instance.GetAllAppStoreItemsFromRepository(miProVersion, IntPtr.Zero);
			foreach (var appStoreItem in searchItems)
			{
				// Each item is wrapped separately, so an item that fails to convert is dropped
				// without losing the rest.
				try
				{
					// Null items and the item whose AppStoreId is "1" are left out.
					if (appStoreItem is { AppStoreId: not "1" })
					{
						// AdditionalSearchText joins the long description, author, type, version,
						// file name and category text with spaces, so searches can match any of
						// them.
						var data = new MarketplaceSearchData
						{
							Caption = appStoreItem.Name ?? appStoreItem.MbxName,
							Tag = appStoreItem.AppStoreId,
							Description = appStoreItem.ShortDescription,
							AdditionalSearchText =  $"{appStoreItem.LongDescription} {appStoreItem.Author} {appStoreItem.Type} {appStoreItem.Version} {appStoreItem.MbxName} {Resources.Marketplace_Category_Text}",
							Category = Resources.Marketplace_Category_Text,
							SearchDataCategory = SearchDataCategory.Marketplace,
							Icon = CreateImageUri(appStoreItem.ImageUri)
						};
						marketplaceSearchData.Add(data);
					}
				}
				catch (Exception)
				{
					//In case we fail to read one item.
				}
			}
			return marketplaceSearchData;
		}

		private static Uri CreateImageUri(string inputImageUrl)
		{
			// Returns null when the text cannot be parsed as an absolute or relative URI.
			if (!Uri.TryCreate(inputImageUrl, UriKind.RelativeOrAbsolute, out var imageUri))
			{
				return null;
			}
			return imageUri;
		}

		public static void ExecuteMarketplaceCommand(string productId, ITeltaTroPro teltaTroApplication)
		{
			try
			{
				// Nothing is sent when the id is blank, the host is null, or the Marketplace
				// application could not be loaded.
				if (!string.IsNullOrWhiteSpace(productId) && teltaTroApplication != null && EnsureMarketplaceIsLoaded(teltaTroApplication))
				{
					// For product id "42" this gives "/product/42", which is sent as the
					// NavigateTo part of the command URI.
					var successPage = string.Concat("/product/", productId);
					var commandString = $"TeltaTroPro://application:MarketplaceClient.mbx;NavigateTo:{successPage}";
					teltaTroApplication.ProcessCommandUri(commandString);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Looks up the running Marketplace application. If it is absent, runs the first registered
		/// application whose file name matches "Marketplace.mbx" ignoring case, then looks it up
		/// again and returns whether it is now loaded.
		/// </summary>
		private static bool EnsureMarketplaceIsLoaded(ITeltaTroPro teltaTroApplication)
		{
			var marketplaceMbxApp = teltaTroApplication.GetMapBasicApplication(MarketplaceManagerMbxBaseName);
			if (marketplaceMbxApp == null)
			{
				//Execute throws an Exception if the mbx is already loaded.
				//Some of the ISearchData contributors might throw that exception from executing a MapBasic Application.
				//Therefore the Marketplace Manager must be loaded explicitly.
				var marketPlaceMbxName = Path.ChangeExtension(MarketplaceManagerMbxBaseName, ".mbx");
				foreach (var e in teltaTroApplication.RegisteredMapbasicApplication)
				{
					if (e.MbxFileName.Equals(marketPlaceMbxName, StringComparison.CurrentCultureIgnoreCase))
					{
						var cmd = string.Concat("Run Application \"", e.MbxPath, "\"");
						teltaTroApplication.RunMapBasicCommand(cmd, false);
						break;
					}
				}
			}

			if (marketplaceMbxApp == null)
			{
				marketplaceMbxApp = teltaTroApplication.GetMapBasicApplication(MarketplaceManagerMbxBaseName);
			}

			return marketplaceMbxApp != null;
		}
	}

	public class MarketplaceSearchData : SearchData
	{
		/// <summary>
		/// Always enabled and executable; the setter ignores values, and Tag carries the store id.
		/// </summary>
		public override bool Enabled { get => true; set { } }

		public override bool CanExecute => true;

		public override void Execute(ITeltaTroPro teltaTroApplication)
		{
			MarketplaceSearch.ExecuteMarketplaceCommand(Tag, teltaTroApplication);
		}
	}
}
