using DriveTime.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using TeltaTro.Types;
using System.Windows.Media;
using System.Windows.Threading;


namespace DriveTime
{
	/// <summary>
	/// Interaction logic for DriveTimeControl.xaml
	/// </summary>
	public partial class DriveTimeControl : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Runs once for the type. The host's brush is used when it resolves to a brush, and white
		/// is used only when the lookup throws.
		/// </summary>
		public static Brush DefaultContentBackground { get; }
		static DriveTimeControl()
		{
			try
			{
				//look for the tool window background brush of the host
				var brush = TeltaTro.StyleResources.Converters.StyleKeyToBrushProvider.Convert("ToolWindowBackgroundBrush") as Brush;
				if (brush != null && (object)brush != DependencyProperty.UnsetValue)
				{
					DefaultContentBackground = brush;
				}
			}
			catch
			{
				//else default to white
				DefaultContentBackground = Brushes.White;
			}
		}

		private readonly ITeltaTroPro _pro;
		private IWindowInfo _windowInfo;

		/// <summary>
		/// Gets or sets the window information for this Drive Time window.
		/// </summary>
		public IWindowInfo WindowInfo
		{
			get { return _windowInfo; }
			set 
            {  
                _windowInfo = value;
                this.OnPropertyChanged("WindowInfo");
            }
		}

		/// <summary>
		/// True if a refresh has been requested but not processed.
		/// </summary>
		private bool _pendingRefresh;

		/// <summary>
		/// True if the pending refresh was caused by a selection change.
		/// </summary>
		private bool _selectionRefresh;

		/// <summary>
		/// The same view model instance is passed to the XAML through DataContext, and the panel
		/// also calls it directly.
		/// </summary>
		private readonly DriveTimeViewModel _dataContext;
		
		/// <summary>
		/// DataContext is set before InitializeComponent so bindings declared in the XAML resolve
		/// against the view model as soon as they are created.
		/// </summary>
		public DriveTimeControl(ITeltaTroPro pro)
		{
			_pro = pro;
			_dataContext = new DriveTimeViewModel(pro);
			this.DataContext = _dataContext;
			this.InitializeComponent();

		}

		/// <summary>
		/// When the window gets keyboard focus, make it TeltaTro Pro's active window.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
		{
			base.OnGotKeyboardFocus(e);
			// WindowInfo stays null until the host assigns it. Until then, focus changes neither
			// activate the window nor run a pending refresh.
			if (this.WindowInfo != null)
			{
				var activeWindow = _pro.DockingManager.ActiveWindow;		

				//Fix Bug 108418 - changing focus from an unrelated window (map/browser) to the Drive Time window where the Drive Time window is
				//a floating pane. The pane would always  get set to the front of the z-order where this is not expected behavior.
				if (activeWindow != null)
				{
					//only make the Drive Time window active when another window is active
					if (activeWindow.WindowId != this.WindowInfo.WindowId )
					{
						_pro.DockingManager.ActiveWindow = this.WindowInfo;

						// A deferred refresh runs only when focus makes this window active. The
						// flags are cleared even if Refresh throws.
						if (_pendingRefresh)
						{
							try
							{
								_dataContext.Refresh(_selectionRefresh);
							}
							catch (Exception)
							{
								// Likely user clicked to close the window which could result in invalid refresh request.
							}
							finally
							{
								_selectionRefresh = false;
								this._pendingRefresh = false;
							}
						}
					}
				}
				else
				{
					//make it active
					_pro.DockingManager.ActiveWindow = this.WindowInfo;

					if (_pendingRefresh)
					{
						try
						{
							_dataContext.Refresh(_selectionRefresh);
						}
						catch (Exception)
						{
							// Placed in a try catch; likely user clicked to close the window which could result in invalid refresh request.
						}
						finally
						{
							this._selectionRefresh = false;
							this._pendingRefresh = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// An immediate refresh ignores the active window and bSelectionChanged, using the
		/// selection flag saved by an earlier deferred request. A deferred refresh runs now only if
		/// this window is already active.
		/// </summary>
		public void Refresh(bool bImmediate = false, bool bSelectionChanged = false, bool bCloseAll = false)
		{
			if (bImmediate)
			{
				try
				{
					_dataContext.Refresh(_selectionRefresh, bCloseAll);
				}
				catch (System.Exception)
				{
					//ignored 
				}
				finally
				{
					this._pendingRefresh = false;
					this._selectionRefresh = false;
				}

			}
			else
			{
				// While WindowInfo is null, the comparison below fails, so the request is stored
				// as pending.
				var activeWindow = _pro.DockingManager.ActiveWindow;

				//If this window is the active window, then refresh
				if (activeWindow != null && activeWindow.WindowId == this.WindowInfo?.WindowId)
				{
					_dataContext.Refresh(bSelectionChanged);
				}
				else
				{
					// Only the latest deferred request is kept. For example, a selection change
					// followed by a non-selection refresh leaves _selectionRefresh false.
					this._pendingRefresh = true;
					this._selectionRefresh = bSelectionChanged;
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary> INotifyPropertyChange members. </summary>
		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void DriveTimeControlWindow_Loaded(object sender, RoutedEventArgs e)
		{
			//First load the sample image BUG#107738
			if (_dataContext != null)
			{
				// ApplicationIdle lets loading and layout finish before the sample image is built.
				// WPF can raise Loaded again after Unloaded, which pairs with the cleanup below.
				TeltaTroProAddInBase.Ui.Dispatcher.InvokeAsync( () =>  {
					_dataContext.SetupSampleImage();
				}, DispatcherPriority.ApplicationIdle);
			}
		}

		internal void DriveTimeControlWindow_Unloaded(object sender, RoutedEventArgs e)
		{
			_dataContext?.CleanUpSampleImage(true);
		}

		/// <summary>
		/// Starts the regions task with what the panel's fields ask for; a field the task refuses
		/// is shown to the user, as the add-in's commands show their errors.
		/// </summary>
		private void ProcessButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				_dataContext.CreateRegions(_dataContext.CreateTaskInput());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		internal void InvalidateApiCredentials(LiApiCredentialsEventArgs.LiApiEventType eventType, string email)
		{
			_dataContext?.InvalidateLiApiCredentials(eventType, email);
		}
	}
}
