/*
 * Installs a marketplace product into the host application by downloading its package zip to a
 * fresh temp folder, extracting it, and reading Metadata.xml to decide how to install. A product
 * of type Other is installed by running the installer named in the metadata. An add-in is
 * installed by stopping its running instance, copying the AppContent folder to the install
 * location, registering it in the current user's registry and recording it in the local app info
 * storage. InstallProduct resolves the item and host details on the UI dispatcher, then hands off
 * to InstallWithChecks. Cancellation is polled through IsCancelPending between steps and surfaces
 * as UserCancelledException. Progress is reported through events at fixed percentages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Threading;
using AddinUtilities;
using TeltaTro.Types;
using Microsoft.Win32;
using MarketplaceContentManagement.Exceptions;
using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.LocalAppInfoStorage;
using MarketplaceContentManagement.Models;
using MarketplaceContentManagement.RepoImplementations;

namespace MarketplaceContentManagement
{
	/// <summary>
	/// This class houses all required methods to install a package (Addin or Table).
	/// </summary>
	public class InstallPackage
	{
		/// <summary>
		/// Returns true once the user has asked to stop; CheckCancelledStatus and the download
		/// progress handler poll it between steps.
		/// </summary>
		public delegate bool IsCancelPendingDelegate();

		/// <summary>
		/// This is a way for the classes consuming this to supply a method that will signal that the user has 
		/// requested a cancellation of the download and install.
		/// </summary>
		public IsCancelPendingDelegate IsCancelPending;

		/// <summary>
		/// If there is no handler for IsCancelPending, this does nothing. If the handler exists and cancellation has been detected,
		/// this will throw a UserCancelledException
		/// </summary>
		public void CheckCancelledStatus()
		{
			if (IsCancelPending != null && IsCancelPending.Invoke())
				throw new UserCancelledException();
		}

		#region Private Members

		/// <summary>
		/// The leading backslash is trimmed before use because Path.Combine discards its first
		/// argument when the second is rooted.
		/// </summary>
		private const string _appContentFolderName = @"\AppContent";

		/// <summary>
		/// This method gets the main window handle from the teltatroApplication object.
		/// If the uiDispatcher is null it will be retrieved since the application object has XAML.
		/// Application object and the IntPtr should not live across UI threads. 
		/// Must be invoked from the UI thread.
		/// </summary>
		/// <param name="uiDispatcher"></param>
		/// <param name="teltaTro"></param>
		/// <returns></returns>
		private static IntPtr GetMainWindowHandleAndUiThread(ref Dispatcher uiDispatcher, ITeltaTroPro teltaTro)
		{
			// When no dispatcher is supplied, the calling thread's CurrentDispatcher is used and
			// handed back through the ref parameter, so later Invoke calls target the same thread.
			IntPtr tempPtr = IntPtr.Zero;
			if (uiDispatcher == null)
			{
				uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
			}

			uiDispatcher.Invoke(() => { tempPtr = teltaTro?.MainHwnd ?? IntPtr.Zero; });

			return tempPtr;
		}

		/// <summary>
		/// Runs the action on the dispatcher's thread, at once when called there (as Dispatcher.Invoke
		/// does; Mono's dispatcher has no synchronous Invoke, so this keeps the install running there).
		/// </summary>
		private static void InvokeOnUiThread(Dispatcher uiDispatcher, Action action)
		{
			if (uiDispatcher.CheckAccess())
				action();
			else
				uiDispatcher.Invoke(DispatcherPriority.Send, action);
		}

		#endregion Private Members

		public InstallResult InstallProduct(string productId, ITeltaTroPro teltaTro, System.Windows.Threading.Dispatcher uiDispatcher = null, string userId = null, bool runApplication = false)
		{
			InstallResult results = new InstallResult();
			// Resolves the dispatcher through the ref parameter first, so the Invoke below has a
			// non-null dispatcher even when the caller passed none.
			IntPtr mainHwnd = GetMainWindowHandleAndUiThread(ref uiDispatcher, teltaTro);
			string majorVersion = null;
			string fullVersion = null;
			string lang = null;

			// Host version, language and window handle are read on the UI thread; the major
			// version picks the registry branch and the full version is sent to the repository.
			uiDispatcher.Invoke(() =>
			{
				mainHwnd = teltaTro?.MainHwnd ?? IntPtr.Zero;
				majorVersion = Common.GetMiProMajorVersion(teltaTro);
				fullVersion = Common.GetMiProFullVersion(teltaTro);
				lang = Common.GetCurrentLanguage(teltaTro);
			});

			var newProductToBeInstalled = RepositoryFactory.Instance.GetAppStoreItemInfoFromRepository(productId, fullVersion, mainHwnd);

			// If the repository returns no item, the default InstallResult is returned without any
			// install attempt.
			if (newProductToBeInstalled != null)
			{
				results = InstallWithChecks(newProductToBeInstalled, majorVersion, teltaTro, userId, uiDispatcher);

				if (results.Result != EnumInstallResult.Failed &&
					results.Result != EnumInstallResult.Canceled)
				{
					// Run application
					if (newProductToBeInstalled.Type == ProductType.Addin &
					    runApplication)
					{
						uiDispatcher.Invoke(() =>
						{
							// Trailing backslashes are trimmed so that, for example, location
							// C:\Tools\X\ and mbx A.mbx yield run application "C:\Tools\X\A.mbx".
							teltaTro.RunMapBasicCommand("run application \"" + newProductToBeInstalled.InstallLocation.TrimEnd('\\') + "\\" + newProductToBeInstalled.MbxName + "\"", false);
						});
					}

					// And add a record
					if (userId != null)
					{
						// A failure to post the transaction record is swallowed, so it never
						// changes an otherwise successful install result.
						try
						{
							RepositoryFactory.Instance.WriteTransactionRecord(newProductToBeInstalled.AppStoreId, userId, newProductToBeInstalled.Version.ToString(), fullVersion, lang, mainHwnd);
						}
						catch (Exception)
						{
							// user record failed to post
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Steps run in a fixed order: get the download URI, download and extract, read metadata,
		/// then install. Cancellation checks sit between steps so a stop request ends the work at
		/// the next boundary.
		/// </summary>
		public InstallResult InstallWithChecks(IAppStoreItem appStoreItem, string version, ITeltaTroPro teltaTro, string userId = null, Dispatcher uiDispatcher = null)
		{
			OnProgressChanged(new InstallProgressChangedEvent(String.Format(Properties.Resources.ProgressMessage_BeginInstall, appStoreItem.Name), DateTime.Now, _progressAmount_Begin));
			InstallResult results = new InstallResult();

			if (uiDispatcher == null)
			{
				uiDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
			}

			try
			{

				IntPtr parentWin = IntPtr.Zero;
				// Reads the owner window handle on the UI thread; it is passed to the repository
				// with the download-URI request.
				InvokeOnUiThread(uiDispatcher, () =>
				{
					parentWin = teltaTro?.MainHwnd ?? IntPtr.Zero;
				});


				Uri appPackageUri = RepositoryFactory.Instance.GetDownloadUri(appStoreItem.AppStoreId, appStoreItem.Version, parentWin);

				CheckCancelledStatus();
				string appDirectory = DownloadandExtractPackage(appPackageUri);
				CheckCancelledStatus();

				// An empty directory means the download or extraction failed, because
				// DownloadandExtractPackage returns string.Empty on any error other than
				// cancellation.
				if (!string.IsNullOrEmpty(appDirectory))
				{
					OnProgressChanged((new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_MetaData, DateTime.Now, _progressAmount_Metadata)));
					string installationProcess;
					ProductType typeOfInstall = GetInfoFromMetadata(appDirectory, appStoreItem, out installationProcess);
					CheckCancelledStatus();

					//TWO WAYS TO INSTALL
					//1. copies files to destination location and registered addin. 
					//2. Runs the Installer in the metadata
					if (typeOfInstall > ProductType.Addin && typeOfInstall == ProductType.Other)
					{
						//Installer
						RunInstallScript(appDirectory, installationProcess);
					}
					else
					{
						// Only AppStoreAddinItem instances reach the copy, register and storage
						// steps.
						if (appStoreItem is AppStoreAddinItem addInItem)
						{
							//Check if addin is running. Give user a chance to close it and abort if they choose
							EnumInstallResult ok2Update = TerminateAddInIfRunning(teltaTro, uiDispatcher, addInItem);
							CheckCancelledStatus();

							// Copying starts only after the add-in is unloaded or was not active.
							// Canceled or Failed from the termination step is carried into the
							// result with UnableToTerminateRunningApp.
							if (ok2Update == EnumInstallResult.Successful)
							{
								try
								{
									OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_CopyContents, DateTime.Now, _progressAmount_CopyContents));

									//Copy Install files
									DirectoryCopy(Path.Combine(appDirectory, _appContentFolderName.TrimStart('\\')), addInItem.InstallLocation, true);

									//Copy Metadata.xml - as a courtesy for debugging
									CopyMetadata(appDirectory, addInItem.InstallLocation);

									//Register Addin
									if (addInItem.RegisterTool && addInItem.AppStoreId != "1")
									{
										// An item whose AppStoreId is "1" is never registered,
										// even when RegisterTool is set.
										OnProgressChanged((new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_RegisterProduct, DateTime.Now, _progressAmount_RegisterAddin)));
										RegisterAddinWithTeltaTro(addInItem, version);
									}

									//Insert or Update the AppInfoStorage
									if (!CheckForAddinInDb(addInItem))
										AppInfoStorageFactory.AppInfoStorageInstance.UpsertProduct(addInItem, true);

									results = new InstallResult
									{
										Location = Path.Combine(addInItem.InstallLocation, addInItem.MbxName), 
										Result = EnumInstallResult.Successful
									};
								}
								catch (IOException iex)
								{
									// IOExceptions from copying, including locked non-image files
									// rethrown by DirectoryCopy, become a CopyFileIssue result
									// with the message in Location.
									results = new InstallResult
									{
										Location = iex.Message, 
										ErrorType = EnumErrorType.CopyFileIssue
									};
								}
							}
							else
							{
								results = new InstallResult
								{
									Location = Properties.Resources.InstallResult_AppNotShutdown, 
									Result = ok2Update, 
									ErrorType = EnumErrorType.UnableToTerminateRunningApp
								};
							}
						}
					}
				}
				else
				{
					results = new InstallResult
					{
						Location = Properties.Resources.InstallResult_NoAppContents
					};
				}
			}
			catch (UserCancelledException)
			{
				// This catches the UserCancelledException thrown by any CheckCancelledStatus call
				// inside the try. Whatever result was built so far is kept and marked Canceled.
				OnLogMessage(new LogMessageEvent("User Cancelled Installation", MessageSeverity.Informational));
				OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_Error, DateTime.Now, _progressAmount_Complete, TaskStatus.Cancelled));
				results.Result = EnumInstallResult.Canceled;
			}
			catch (Exception ex)
			{
				// Any other exception replaces the result, with the message in Location. This
				// includes the ApplicationException raised when the Tools64 registry key is
				// missing.
				results = new InstallResult
				{
					Location = ex.Message
				};
				OnLogMessage(new LogMessageEvent(ex.Message, MessageSeverity.Warning));
				OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_InstallFailed, DateTime.Now, _progressAmount_Complete, TaskStatus.Failed));
			}

			// The completion event at 100 percent is raised only for results that are neither
			// Failed nor Canceled.
			if (results.Result != EnumInstallResult.Failed &&
			    results.Result != EnumInstallResult.Canceled)
				OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.Progressmessage_InstallComplete, DateTime.Now, _progressAmount_Complete));

			return results;
		}


		/// <summary>
		/// Returns Successful when the add-in is not active, or when it unloads within about five
		/// seconds. Returns Canceled when the user declines to close it, and Failed when it is
		/// still loaded after the wait.
		/// </summary>
		private EnumInstallResult TerminateAddInIfRunning(ITeltaTroPro teltaTro, Dispatcher uiDispatcher, IAppStoreItem addInItem)
		{
			EnumInstallResult result = EnumInstallResult.Successful;
			bool running = false;

			InvokeOnUiThread(uiDispatcher, () =>
			{
				// Runs on the UI thread, so the confirmation dialog and the termination call also
				// happen there.
				IMapBasicApplication addInIItemToBeUpdated = teltaTro?.GetMapBasicApplication(addInItem.MbxName);

				if (addInIItemToBeUpdated != null && addInIItemToBeUpdated.IsActive)
				{
					if (OkToTerminateRunningApplications(addInItem))
					{
						OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_TerminateRunningApp, DateTime.Now, _progressAmount_Terminate));

						Common.TerminateMapBasicApplication(teltaTro, addInItem.MbxName);
						// running is set only after the user agrees and termination was requested;
						// otherwise the wait loop below is skipped.
						running = teltaTro.GetMapBasicApplication(addInItem.MbxName) != null;
					}
					else
					{
						OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_InstallCanceled, DateTime.Now, _progressAmount_Terminate));
						result = EnumInstallResult.Canceled;
					}
				}
			});

			// The wait for the add-in to unload (up to 5 seconds) is made here, leaving the UI thread
			// free to unload it; only each check is made there.
			int i = 0;
			// Polls at most five times at one-second intervals. For example, an add-in still
			// listed after the fifth check yields Failed.
			while (i < 5 && running)
			{
				i++;
				Thread.Sleep(new TimeSpan(0, 0, 1));
				InvokeOnUiThread(uiDispatcher, () => running = teltaTro.GetMapBasicApplication(addInItem.MbxName) != null);
			}

			if (running)
				result = EnumInstallResult.Failed;
			return result;
		}

		#region Static Methods

		/// <summary>
		/// Each overload shows the confirmation dialog listing the display names. A null or empty
		/// argument returns false without showing any dialog.
		/// </summary>
		public static bool OkToTerminateRunningApplications(params IAppStoreItem[] appStoreItems)
		{
			if (appStoreItems != null && appStoreItems.Length != 0)
				return OkToTerminateRunningApplications(appStoreItems.Select(x => x.Name).ToArray());

			return false;
		}
		public static bool OkToTerminateRunningApplications(params IMapBasicApplication[] mapBasicApplications)
		{
			if (mapBasicApplications != null && mapBasicApplications.Length != 0)
				return OkToTerminateRunningApplications(mapBasicApplications.Select(x => x.Name).ToArray());

			return false;
		}
		public static bool OkToTerminateRunningApplications(params string[] names)
		{
			// Names appear as an indented bullet list under the message. Only an OK click returns
			// true; Cancel or closing the dialog returns false.
			return names != null && names.Length != 0 && MessageBoxResult.OK == MessageBox.Show(Properties.Resources.UpdateMessage_UnloadBeforeUpdateMessage + "\n\n    •  " + string.Join("\n    •  ", names), Properties.Resources.UpdateMessage_UnloadBeforeUpdateCaption, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK);
		}
		/// <summary>
		/// Fills the item's image URI, install location and mbx name from the package metadata.
		/// installationProcess stays null unless the type is Other.
		/// </summary>
		private static ProductType GetInfoFromMetadata(string appDirectory, IAppStoreItem appStoreItem, out string installationProcess)
		{
			AppStoreItemMetadata thisTool = new AppStoreItemMetadata(Path.Combine(appDirectory, "Metadata.xml"));
			ProductType typeOfInstall = thisTool.Type;
			installationProcess = ProductType.Other == typeOfInstall ? thisTool.InstallationProcess : null;
			appStoreItem.ImageUri = thisTool.IconUri;
			// A missing InstallationFolder falls back to an empty string, so the add-in installs
			// directly into the tool folder.
			appStoreItem.InstallLocation = Path.Combine(AppInfoStorageFactory.ToolFolder, thisTool.InstallationFolder ?? string.Empty);
			appStoreItem.MbxName = thisTool.MbxName;

			return typeOfInstall;
		}

		private static void RunInstallScript(string appDirectory, string executableName)
		{
			// UseShellExecute with the runas verb requests elevation. The extracted package
			// directory is both the working directory and the only argument.
			Process p = new Process
			{
				StartInfo =
				{
					WorkingDirectory = appDirectory,
					FileName = executableName,
					CreateNoWindow = false,
					Verb = "runas",
					UseShellExecute = true,
					Arguments = appDirectory
				}
			};

			p.Start();
			// Blocks the installing thread until the installer process exits.
			p.WaitForExit();
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Returns true only when storage already holds this AppStoreId at the same version, in
		/// which case the upsert is skipped.
		/// </summary>
		private bool CheckForAddinInDb(AppStoreAddinItem addin)
		{
			CheckCancelledStatus();
			IAppStoreItem retrievedProduct = AppInfoStorageFactory.AppInfoStorageInstance.GetProductInformation(addin.AppStoreId);

			if (retrievedProduct != null)
			{
				return addin.Version == retrievedProduct.Version;
			}
			return false;
		}

		/// <summary>
		/// Overwrites any existing Metadata.xml at the destination.
		/// </summary>
		private static void CopyMetadata(string sourceDirName, string destDirName)
		{
			File.Copy(
				Path.Combine(sourceDirName, "Metadata.xml"),
				Path.Combine(destDirName, "Metadata.xml"),
				true);
		}
		/// <summary>
		/// Recursively copies every file and, when copySubDirs is set, each subdirectory,
		/// overwriting existing files and checking for cancellation before each file and subfolder.
		/// </summary>
		private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
		{
			// Get the subdirectories for the specified directory.
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);

			if (!dir.Exists)
			{
				// A package without an AppContent folder fails here; the IOException-derived
				// exception is handled by InstallWithChecks' IOException catch.
				throw new DirectoryNotFoundException();
			}

			// If the destination directory doesn't exist, create it.
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}

			CheckCancelledStatus();

			IEnumerable<FileInfo> files = dir.GetFiles();
			foreach (FileInfo fi in files)
			{
				CheckCancelledStatus();
				try
				{
					fi.CopyTo(Path.Combine(destDirName, fi.Name), true);
				}
				catch (IOException)
				{
					//Ignore if image files are open (MIPro)
					if (fi.Extension != ".jpg" &&
					    fi.Extension != ".jpeg" &&
					    fi.Extension != ".png" &&
					    fi.Extension != ".gif" &&
					    fi.Extension != ".bmp")
						throw;
				}
			}

			// If copying subdirectories, copy them and their contents to new location.
			if (copySubDirs)
			{
				IEnumerable<DirectoryInfo> dirs = dir.GetDirectories();
				foreach (DirectoryInfo subdir in dirs)
				{
					CheckCancelledStatus();
					string temppath = Path.Combine(destDirName, subdir.Name);
					DirectoryCopy(subdir.FullName, temppath, true);
				}
			}
		}

		private string DownloadandExtractPackage(Uri packageurl)
		{
			try
			{
				// Each download gets its own folder, laid out as Temp\MIPro\<new
				// guid>\AppPackage.zip, extracted into a sibling AppPackage folder so repeated
				// installs never collide.
				var dir = Path.Combine(Path.GetTempPath(), "MIPro");
				var guid = Guid.NewGuid();
				var folderDirectory = Path.Combine(dir, guid.ToString());
				var path = Path.Combine(folderDirectory, "AppPackage.zip");

				OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_DownloadProduct, DateTime.Now, _progressAmount_Downloading));

				bool downloaded = DownloadPackage(packageurl, path, folderDirectory);

				//Extract into it's own folder within the Zip
				if (downloaded)
				{
					string destFolder = Path.Combine(folderDirectory, "AppPackage");

					OnProgressChanged(new InstallProgressChangedEvent(Properties.Resources.ProgressMessage_ExtractingProduct,DateTime.Now,_progressAmount_Extracting));
					CheckCancelledStatus();
					ZipFile.ExtractToDirectory(path, destFolder);
					CheckCancelledStatus();

					return destFolder;
				}

				return string.Empty;
			}
			catch (Exception ex) when (ex.GetType() != typeof(UserCancelledException))
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns true after the file is saved, and false for any error except cancellation, which
		/// is rethrown. The target directory is created if missing.
		/// </summary>
		private bool DownloadPackage(Uri url, string downloadFilePath, string downloadDirectory)
		{
			try
			{
				if (!Directory.Exists(downloadDirectory))
					Directory.CreateDirectory(downloadDirectory);

				CheckCancelledStatus();
				using (WebClient Client = new WebClient())
				{
					Client.DownloadProgressChanged += ((sender, e) =>
					{
						// Polls the same cancellation delegate from the WebClient progress
						// handler, cancelling the client before throwing.
						if (IsCancelPending != null && IsCancelPending.Invoke())
						{
							((WebClient)sender).CancelAsync();
							throw new UserCancelledException();
						}
					});
					Client.DownloadFile(url, downloadFilePath);

					CheckCancelledStatus();
					// Waits two seconds after a completed download before returning true.
					Thread.Sleep(new TimeSpan(0, 0, 2));
				}
				return true;
			}
			catch (Exception ex) when (ex.GetType() != typeof(UserCancelledException))
			{
				return false;
			}
		}

		private void RegisterAddinWithTeltaTro(AppStoreAddinItem addin, string version)
		{
			// The add-in list lives under HKCU at
			// SOFTWARE\TeltaTro\TeltaTro\Professional\<version>\Tools64, one numbered subkey per
			// tool.
			string registryPath = @"SOFTWARE\TeltaTro\TeltaTro\Professional\" + version + @"\Tools64";
			CheckCancelledStatus();

			using (RegistryKey addinKey = Registry.CurrentUser.OpenSubKey(registryPath, true))
			{
				//Find applicable subkey to update add store Id to
				if (addinKey == null)
				{
					throw new ApplicationException(Properties.Resources.InstallationError_ToolsRegistryKeyNotFound);
				}

				bool existingKeyFound = false;

				// A subkey matches if its AppStoreId equals the item's, or if its Location equals
				// InstallLocation plus MbxName ignoring case. A location match also gets the
				// AppStoreId written.
				foreach (string subKey in addinKey.GetSubKeyNames())
				{
					CheckCancelledStatus();
					using (RegistryKey thisAddInKey = addinKey.OpenSubKey(subKey, true))
					{

						if (thisAddInKey != null)
						{
							//Get Values
							string thisAppStoreId = thisAddInKey.GetValue("AppStoreId") as string;
							string thisLocation = thisAddInKey.GetValue("Location") as string;
							//If this is already updated skip
							if (thisAppStoreId == addin.AppStoreId)
							{
								existingKeyFound = true;
							}
							else if ((Path.Combine(addin.InstallLocation, addin.MbxName)).ToLower().Equals(thisLocation?.ToLower())) //This is the add-in we should update
							{
								//Add AppStoreId
								thisAddInKey.SetValue("AppStoreId", addin.AppStoreId);
								existingKeyFound = true;
							}
							if (existingKeyFound)
							{
								//Update in case the key was manually changed or we prevously overwrote something or whatever...
								thisAddInKey.SetValue("Title", addin.Name);
								thisAddInKey.SetValue("Location", Path.Combine(addin.InstallLocation, addin.MbxName));
								thisAddInKey.SetValue("ImageUri", addin.ImageUri);
								thisAddInKey.SetValue("Description", addin.ShortDescription);
								thisAddInKey.SetValue("Owner", addin.Author);
								thisAddInKey.SetValue("Version", addin.Version.ToString());
								break;
							}
						}
					}
				}
 
				if (existingKeyFound == false)
				{
					//Add new key
					int newKeyValue = addinKey.GetSubKeyNames().Select(p => int.TryParse(p, out int keyNumber) ? keyNumber : 0).DefaultIfEmpty(0).Max() + 1;

					using (RegistryKey newAddInKey = addinKey.CreateSubKey(newKeyValue.ToString()))
					{
						if (newAddInKey != null)
						{
							newAddInKey.SetValue("Title", addin.Name);
							newAddInKey.SetValue("Location", Path.Combine(addin.InstallLocation, addin.MbxName));
							newAddInKey.SetValue("ImageUri", addin.ImageUri);
							newAddInKey.SetValue("Description", addin.ShortDescription);
							newAddInKey.SetValue("Owner", addin.Author);
							// Autoload is written only when a subkey is created, stored as a
							// DWORD.
							newAddInKey.SetValue("Autoload", addin.AutoLoad, RegistryValueKind.DWord);
							newAddInKey.SetValue("AppStoreId", addin.AppStoreId);
							newAddInKey.SetValue("Version", addin.Version.ToString());
						}
					}
				}
			}
		}
		#endregion

		#region User Notification Events

		public event EventHandler<InstallProgressChangedEvent> ProgressChanged;

		/// <summary>
		/// Handlers run synchronously on whichever thread raised the step, which may be the UI
		/// thread during termination.
		/// </summary>
		private void OnProgressChanged(InstallProgressChangedEvent ipce)
		{
			ProgressChanged?.Invoke(this, ipce);
		}

		public event EventHandler<LogMessageEvent> OutputLogMessage;

		private void OnLogMessage(LogMessageEvent lme)
		{
			OutputLogMessage?.Invoke(this, lme);
		}

		#endregion

		#region Progress Values
		/// <summary>
		/// Fixed percentages reported at each install stage, in the order Begin 5, Download 10,
		/// Extract 30, Metadata 40, Terminate 50, Copy 75, Register 85 and Complete 100.
		/// </summary>
		private int _progressAmount_Begin = 5;
		private int _progressAmount_Downloading = 10;
		private int _progressAmount_Extracting = 30;
		private int _progressAmount_Metadata = 40;
		private int _progressAmount_Terminate = 50;
		private int _progressAmount_CopyContents = 75;
		private int _progressAmount_RegisterAddin = 85;
		private int _progressAmount_Complete = 100;

		#endregion
	}
}
