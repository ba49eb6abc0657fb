/*
 * Checks installed marketplace products against a repository for newer versions, installs the
 * newer version of a single item, and posts host notifications about update results.
 * UpdateToLatestVersion asks RepositoryFactory for the item's latest info and passes it to
 * InstallPackage only when that version is strictly newer. GetProductIdsThatNeedToBeUpdated
 * compares versions from local app-info storage with repository versions. The notification helpers
 * marshal onto a UI dispatcher before adding a NotificationObject to the host. InstallResult
 * carries outcomes, and the two event classes carry progress and log data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using AddinUtilities;
using TeltaTro.Types;
using MarketplaceContentManagement.Exceptions;
using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.LocalAppInfoStorage;
using MarketplaceContentManagement.Models;
using MarketplaceContentManagement.RepoImplementations;
using INotification = TeltaTro.Types.INotification;

namespace MarketplaceContentManagement
{
	public class AddinManagement
	{
		/// <summary>
		/// Built once when the type is initialized: the executing assembly's CodeBase becomes an
		/// absolute URI inside a pack URI that names an image resource in that assembly.
		/// </summary>
		private static readonly string _smallIcon = "pack://addinorigin:,,,/" + new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsoluteUri + ";component/images/mapmarker_32x32.png";
		private static readonly string _largeIcon = "pack://addinorigin:,,,/" + new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsoluteUri + ";component/images/mapmarker_64x64.png";

		/// <summary>
		/// Marker placed between the application path and the route in the updates-available
		/// CommandUri.
		/// </summary>
		public const string NavigateToIdentifier = "NavigateTo:";

		public static InstallResult UpdateToLatestVersion(IAppStoreItem appStoreItem, string miProVersionId, string miProFullVersion, IntPtr parentWin, ITeltaTroPro teltaTroApplication)
		{
			// A fresh InstallResult defaults to Failed with ErrorType Unknown and a null Location,
			// so a null appStoreItem returns exactly that.
			InstallResult results = new InstallResult();
			if (appStoreItem != null)
			{
				try
				{
					var updatedAppStoreItemInfo = RepositoryFactory.Instance.GetAppStoreItemInfoFromRepository(appStoreItem.AppStoreId, miProFullVersion, parentWin);
					// A null repository answer, or a version that is equal or lower, counts as
					// already installed: installed 2.1 against repository 2.1 gives
					// AlreadyInstalled. This branch assumes appStoreItem is an AppStoreAddinItem,
					// since the cast throws for any other type.
					if (updatedAppStoreItemInfo == null || !(updatedAppStoreItemInfo.Version > appStoreItem.Version))
					{
						results = new InstallResult
						{
							Location = System.IO.Path.Combine(appStoreItem.InstallLocation, ((AppStoreAddinItem)appStoreItem).MbxName), 
							Result = EnumInstallResult.AlreadyInstalled
						};
					}
					else
					{
						var installPackage = new InstallPackage();
						results = installPackage.InstallWithChecks(updatedAppStoreItemInfo, miProVersionId, teltaTroApplication);
					}
				}
				catch (ProductNotFoundException pnfe)
				{
					// Only Location is set, to the exception message, so Result stays Failed and
					// ErrorType stays Unknown.
					results = new InstallResult
					{
						Location = pnfe.Message
					};
				}
			}
			return results;
		}


		public static IEnumerable<string> GetProductIdsThatNeedToBeUpdated(string pbId, string miproVersion, string miProFullVersion, IntPtr parentWin)
		{
			// Returns the ids whose repository version is newer than the locally recorded one, in
			// the order the repository returns them.
			List<string> productIdsNeedingUpdate = new List<string>();
			var installedProducts = AppInfoStorageFactory.AppInfoStorageInstance.GetInstalledProducts(pbId, miproVersion);
			var productIds = installedProducts.ProductVersionInfo.Select(installedProduct => installedProduct.ProductId);
			// All installed ids go to the repository in one request rather than one call per
			// product.
			var updatesAvailableForTheseProducts = RepositoryFactory.Instance.GetAppStoreItemVersionsFromRepository(productIds, miProFullVersion, parentWin);

			foreach (var appStoreItemVersion in updatesAvailableForTheseProducts)
			{
				// First throws if the repository returns an id that is not in the installed list.
				// Product id "1" is never queued. Versions that parse are compared as Version
				// objects: installed "1.2" against repository 1.10 is older, so it is queued,
				// whereas a plain string comparison would rank "1.10" below "1.2". Unparseable
				// installed versions fall back to an invariant-culture string comparison.
				InstalledItem itemInfo = installedProducts.ProductVersionInfo.First(installedProduct => installedProduct.ProductId == appStoreItemVersion.AppStoreId);

				// Only update if the repo version is newer than installed.
				if (itemInfo != null && String.Compare(itemInfo.ProductId, "1", StringComparison.InvariantCulture) != 0 &&
				    (Version.TryParse(itemInfo.ProductVersion, out Version installedVersion) ? installedVersion < appStoreItemVersion.Version
				     : String.Compare(itemInfo.ProductVersion, appStoreItemVersion.Version.ToString(), StringComparison.InvariantCulture) < 0))
					productIdsNeedingUpdate.Add(appStoreItemVersion.AppStoreId);
			}

			return productIdsNeedingUpdate;
		}

		public static string SmallIcon => _smallIcon;

		public static string LargeIcon => _largeIcon;

		/// <summary>
		/// This function manages showing all the various notifications that results from using the 'Update all' function. 
		/// It shows both successful and failed updates toasts. ONLY works in MIPro. 
		/// </summary>
		/// <param name="uiDispatcher"></param>
		/// <param name="teltaTroApplication"></param>
		/// <param name="numSuccessfulUpdatesInstalled"></param>
		/// <param name="numFailedUpdatesInstalled"></param>
		public static void ShowUpdateAllNotifications(Dispatcher uiDispatcher, ITeltaTroPro teltaTroApplication, int numSuccessfulUpdatesInstalled, int numFailedUpdatesInstalled)
		{
			// The success toast appears only when nothing failed. The failed call always runs but
			// returns at once when its count is zero, so 3 successes and 1 failure show only the
			// failure toast.
			if (numFailedUpdatesInstalled == 0)
			{
				ShowUpdateAllSuccessfulNotification(uiDispatcher, teltaTroApplication, numSuccessfulUpdatesInstalled);
			}

			ShowUpdateAllFailedNotification(uiDispatcher, teltaTroApplication, numFailedUpdatesInstalled);
		}

		/// <summary>
		/// This methods shows the successful notification for the 'Update all' functionality. ONLY works in MIPro.
		/// </summary>
		/// <param name="uiDispatcher"></param>
		/// <param name="teltaTroApplication"></param>
		/// <param name="numSuccessfulUpdatesInstalled"></param>
		public static void ShowUpdateAllSuccessfulNotification(Dispatcher uiDispatcher, ITeltaTroPro teltaTroApplication, int numSuccessfulUpdatesInstalled)
		{
			// A zero or negative count shows nothing.
			if (numSuccessfulUpdatesInstalled > 0)
			{
				// Dispatcher.Invoke runs the delegate synchronously on the UI thread. A null
				// dispatcher or null application means no toast and no error.
				uiDispatcher?.Invoke(new Action(() =>
				{
					// The success count is inserted into the resource message through
					// string.Format.
					teltaTroApplication?.Notifications.AddNotification(new NotificationObject()
					{
						Title = Properties.Resources.Notifications_Update_Successful_Title, 
						Message = string.Format(Properties.Resources.Notifications_Update_Successful_Message, numSuccessfulUpdatesInstalled), 
						Type = NotificationType.None, 
						Image = SmallIcon, 
						TimeToShow = 10000, 
						AddToList = true, 
						CommandDescription = Properties.Resources.Notifications_Update_Failed_CommandDescription, 
						CommandUri = "TeltaTroPro://mapbasic:open window 2007"
					});
				}));

			}
		}

		/// <summary>
		/// This methods shows the failed notification for the 'Update all' functionality. ONLY works in MIPro.
		/// </summary>
		/// <param name="uiDispatcher"></param>
		/// <param name="teltaTroApplication"></param>
		/// <param name="numFailedUpdatesInstalled"></param>
		public static void ShowUpdateAllFailedNotification(Dispatcher uiDispatcher, ITeltaTroPro teltaTroApplication, int numFailedUpdatesInstalled)
		{
			// Only a positive failure count produces a toast; the message carries no count.
			if (numFailedUpdatesInstalled > 0)
			{
				uiDispatcher?.Invoke(new Action(() =>
				{
					teltaTroApplication?.Notifications.AddNotification(new NotificationObject()
					{
						Title = Properties.Resources.Notifications_Update_Failed_Title,
						Message = Properties.Resources.Notifications_Update_Failed_Message,
						Type = NotificationType.None,
						Image = SmallIcon,
						TimeToShow = 10000,
						AddToList = true,
						CommandDescription = Properties.Resources.Notifications_Update_Failed_CommandDescription,
						CommandUri = "TeltaTroPro://mapbasic:open window 2007"
					});
				}));
			}

		}

		/// <summary>
		/// This methods shows the updates are available notification. ONLY works in MIPro.
		/// </summary>
		/// <param name="uiDispatcher"></param>
		/// <param name="teltaTroApplication"></param>
		/// <param name="mbxPath"></param>
		/// <param name="numUpdates"></param>
		public static void ShowUpdatesAvailableNotification(Dispatcher uiDispatcher, ITeltaTroPro teltaTroApplication, string mbxPath, int numUpdates)
		{
			// Nothing is shown when there are no updates.
			if (numUpdates > 0)
			{
				uiDispatcher?.Invoke(new Action(() =>
				{
					teltaTroApplication?.Notifications.AddNotification(new NotificationObject()
					{
						Title = Properties.Resources.Notifications_UpdatesAvailable_Title,
						Message = string.Format(Properties.Resources.Notifications_UpdatesAvailable_Message, numUpdates),
						Type = NotificationType.None,
						Image = SmallIcon,
						TimeToShow = 10000,
						AddToList = true,
						CommandDescription = Properties.Resources.Notifications_UpdatesAvailable_CommandDescription,
						CommandUri = "TeltaTroPro://application:" + mbxPath + ";" + NavigateToIdentifier + "/myproducts"
					});
				}));

			}
		}
	}

	/// <summary>
	/// Result and ErrorType start as the failure values, so any code path that never assigns them
	/// reports a failed install of unknown type.
	/// </summary>
	public class InstallResult
	{
		public string Location { get; set; }

		public EnumInstallResult Result { get; set; } = EnumInstallResult.Failed;

		public EnumErrorType ErrorType { get; set; } = EnumErrorType.Unknown;
	}

	#region User Notification Classes

	public class InstallProgressChangedEvent
	{
		/// <summary>
		/// status defaults to Running, so callers pass it only for other states, such as completion
		/// or failure.
		/// </summary>
		public InstallProgressChangedEvent(string message, DateTime timeStamp, int progress, TaskStatus status = TaskStatus.Running)
		{
			ProgressMessage = message;
			TimeStamp = timeStamp;
			ProgressAmount = progress;
			CurrentStatus = status;
		}

		public string ProgressMessage { get; set; }
		public int ProgressAmount { get; set; }
		public DateTime TimeStamp { get; set; }
		public TaskStatus CurrentStatus { get; set; }
	}

	public class LogMessageEvent
	{
		/// <summary>
		/// The default ts is default(DateTime), which is DateTime.MinValue and not the current
		/// time, so callers must pass a timestamp if they need one.
		/// </summary>
		public LogMessageEvent(string message, MessageSeverity s, DateTime ts = new DateTime())
		{
			LogMessage = message;
			Severity = s;
			TimeStamp = ts;
		}

		public string LogMessage { get; set; }
		public MessageSeverity Severity { get; set; }
		public DateTime TimeStamp { get; set; }
	}
	#endregion
}
