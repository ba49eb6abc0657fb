namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.UI.Resources;
    using TeltaTro.Types;
    using Resources = TeltaTro.RasterEngine.UI.Resources;

    /// <summary>
    /// Represent wrapper over the GroupSelectionVm to provide commands for grouping view.
    /// </summary>
    public class GroupingVm : BaseVm
    {
        /// <summary>
        /// Represent parent view model of grouping view model
        /// </summary>
        protected GroupSelectionVm _parent;

        /// <summary>
        /// Gets or sets parent view model
        /// </summary>
        [Browsable(false)]
        public GroupSelectionVm Parent
        {
            get
            {
                return _parent;
            }

            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsValid property is valid or not
        /// </summary>
        public override bool IsValid
        {
            get 
            {
                // Derived view models override this with their own selection rules.
                return base.IsValid;
            }
        }

        /// <summary>
        /// Represent cached group
        /// </summary>
        protected Dictionary<string, object> _cachedGroups = new Dictionary<string, object>();

        /// <summary>
        /// Represent selected group collection
        /// </summary>
        protected System.Collections.ObjectModel.ObservableCollection<string> _selectedGroups;

        /// <summary>
        /// Gets or sets selected group ranges
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.ObservableCollection<string> SelectedGroups
        {
            get
            {
                return _selectedGroups;
            }

            set
            {
                if (_selectedGroups != value)
                {
                    _selectedGroups = value;
                    NotifyPropertyChanged("SelectedGroups");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value whether selection is made
        /// </summary>
        public virtual bool SelectionMade
        {
            // The base type has nothing to select, so it always reports a selection; setting has
            // no effect.
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupingVm"/> class.
        /// </summary>
        /// <param name="parent">parent view model</param>
        public GroupingVm(GroupSelectionVm parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// populates the view models
        /// </summary>
        /// <param name="tableAlias">Represent table name</param>
        /// <param name="selectedColumn">Represent group column name</param>
        /// <param name="selectedColumnIndex">represent selectedcolumn index</param>
        /// <param name="tracker">progress tracker</param>
        public virtual void Populate(string tableAlias, string selectedColumn = null, int selectedColumnIndex = 0, IRasterProgressTracker tracker = null)
        {
        }

        /// <summary>
        /// clear selection of grouping view model
        /// </summary>
        public virtual void ClearSelection()
        {
        }

        /// <summary>
        /// Represent loading of data
        /// </summary>
        private volatile bool loaded = true;

        /// <summary>
        /// Gets or sets a value indicating whether its in loaded status or not
        /// </summary>
        [Browsable(false)]
        public bool Loaded
        {
            get
            {
                return loaded;
            }

            set
            {
                loaded = value;
                NotifyPropertyChanged("Loaded");
            }
        }

        /// <summary>
        /// Represent flag is faulted when operation error is occured
        /// </summary>
        private volatile bool faulted = false;

        /// <summary>
        /// Gets or sets a value indicating whether it get faulted
        /// </summary>
        [Browsable(false)]
        public bool Faulted
        {
            get
            {
                return faulted;
            }

            set
            {
                // Setting true resets the column to the placeholder, which drops the failed
                // column, and leaves the flag cleared. Setting false does nothing.
                if (value)
                {
                    _parent.SelectedColumn.SelectedIndex = 0;
                    faulted = false;
                }
            }
        }

        /// <summary>
        /// retrieve grouped values into the Group 
        /// </summary>
        /// <param name="group">group information</param>
        public virtual void GetSelectedGroups(ref RasterInterpolationGrouping group)
        {
        }

        /// <summary>
        /// Represents operation tracker 
        /// </summary>
        private RasterOperationTracker operationTracker;

        /// <summary>
        /// Fetch the unique group by performing operation tracking 
        /// </summary>
        public void FetchUniqueGroup()
        {
            try
            {
                // A running fetch for the previous column is cancelled so its results do not
                // overwrite the new column's.
                if (operationTracker?.CurrentStatus == TeltaTro.Types.TaskStatus.Running)
                {
                    operationTracker.CancelAsync();
                }

                operationTracker = new RasterOperationTracker("GetGroups", "", "", _parent.LoadedTable.TableName);
                RasterOperationTracker currentTracker = operationTracker;
                IRasterProgressTracker progressTracker = RasterProgressFactory.Create(new ProgressCallback(operationTracker.BackgroundTask), false);

                // Populate runs off the UI thread; Loaded is false for its whole duration. If
                // Populate throws, Loaded stays false, which keeps OK disabled.
                System.Threading.Tasks.Task newTask = new System.Threading.Tasks.Task(() =>
                {
                    faulted = false;
                    Loaded = false;
                    Populate(this._parent.LoadedTable.TableName, this._parent.SelectedColumn.SelectedValue, 0, progressTracker);
                    Loaded = true;
                });

                operationTracker._currentTask = newTask;
                operationTracker._currentTask.Start();

                newTask.ContinueWith(
                   t =>
                   {
                       if (t.IsFaulted)
                       {
                           if (t.Exception != null)
                           {
                               foreach (Exception innerExceptions in t.Exception.Flatten().InnerExceptions)
                               {
                                   var exception = innerExceptions.GetBaseException();

                                   // Error code 76 ends the error loop without a message; any
                                   // later exceptions are not reported either.
                                   if ((exception as RasterException) != null && (exception as RasterException).ErrorCode == 76)
                                   {
                                       break;
                                   }

                                   if (exception != null)
                                   {
                                       MessageBox.Show(exception.Message, Strings.Gridding_Grouping_GroupbyFeatureInGridding, MessageBoxButton.OK);
                                       this.Faulted = true;
                                   }
                               }
                           }

                           this.CleanUpAfterOperationError();
                           currentTracker.TaskCompleted(false);
                       }

                       if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
                       {
                           currentTracker.TaskCompleted(true);
                       }
                   },
                   System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception)
            {
            }
        }
    }
}
