/*
 * Hosts the marketplace web site in a browser control and turns its product links into view-model
 * actions. Each navigation the view starts carries locale, user id, product version and machine
 * name as query parameters. Navigations to the product host are cancelled and become an install or
 * update-all call instead. When the view model reports that an install or update-all has finished,
 * the My Products page is refreshed, either at once if it is showing or the next time it is
 * navigated to. The view-model wiring exists only when the two-argument constructor is used.
 */
using MarketplaceClient.ViewModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Web;
using AddinUtilities;
using TeltaTro.Types;
using MarketplaceContentManagement;
using MarketplaceContentManagement.Configuration;

namespace MarketplaceClient.View
{
    /// <summary>
    /// Interaction logic for MiMarketplaceView.xaml
    /// </summary>
    public partial class MiMarketplaceView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Compared against Uri.AbsolutePath, so the query string does not affect the match.
        /// </summary>
        private const string _myProductsPagePath = "/myproducts";

        private IWindowInfo _windowInfo;
        private readonly Dispatcher _uiDispatcher;
        /// <summary>
        /// Set when an install or update-all ends, and cleared by WebViewControl_Navigated once the
        /// My Products page has been reloaded.
        /// </summary>
        private bool _myProductsNeedsRefresh { get; set; }

        public IWindowInfo WindowInfo
        {
            get
            {
                return _windowInfo;
            }
            set
            {
                _windowInfo = value;
                OnPropertyChanged("WindowInfo");
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the view
        /// model is attached as DataContext.
        /// </summary>
        public MiMarketplaceView(ITeltaTroPro teltaTroPro, Dispatcher uiDispatcher): this()
        {
            _uiDispatcher = uiDispatcher;
            _myProductsNeedsRefresh = false;
            var viewModel = new MiMarketplaceViewModel(teltaTroPro);
            viewModel.InstallCompleted += OnMiMarketplaceViewModelInstallCompleted;
            viewModel.UpdateAllCompleted += OnMiMarketplaceViewModelUpdateAllCompleted;
            DataContext = viewModel;
        }

        private void OnMiMarketplaceViewModelInstallCompleted(object sender, EventArgs e)
        {
            // ContextIdle defers the refresh until the dispatcher is idle; without a dispatcher
            // (parameterless constructor) nothing is refreshed.
            _uiDispatcher?.InvokeAsync(RefreshMyProductsPage, DispatcherPriority.ContextIdle);
        }

        private void OnMiMarketplaceViewModelUpdateAllCompleted(object sender, EventArgs e)
        {
            _uiDispatcher?.InvokeAsync(RefreshMyProductsPage, DispatcherPriority.ContextIdle);
        }

        private void RefreshMyProductsPage()
        {
            SetMyProductsNeedsRefresh();
            if (webViewControl?.Source?.AbsolutePath == _myProductsPagePath)
            {
                //since this method uses InvokeAsync you cant trust that Source hasn't changed since the if() check to here. 
                //Since it's unlikely to happen and if it were the user can manually refresh I feel ok with this check
                RefreshCurrentPage();
            }
        }

        /// <summary>
        /// With this constructor DataContext is not set here, so AddQueryParameters adds nothing
        /// and product links are cancelled without any action.
        /// </summary>
        public MiMarketplaceView()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            NavigateToHomePage();
        }

        private void NavigateToHomePage()
        {
            NavigateTo("/");
        }

        public void NavigateTo(string pagePath)
        {
            // For example, "/myproducts" is appended to the home URL before the query parameters
            // are added.
            var uriBuilder = new UriBuilder(AwsRepositorySettings.MarketplaceHomeUrl + pagePath);
            AddQueryParameters(uriBuilder);
            webViewControl.Navigate(uriBuilder.Uri);
        }

        private void AddQueryParameters(UriBuilder uriBuilder)
        {
            if (DataContext is MiMarketplaceViewModel viewModel)
            {
                // Parsing the existing query keeps any parameters already present in pagePath;
                // keys set below replace ones with the same name, and ToString encodes the result.
                var query = HttpUtility.ParseQueryString(uriBuilder.Query);
                query["locale"] = Common.GetCurrentLanguage(viewModel.Pro);
                query["userid"] = viewModel.Pro.GetPbId(null);
                query["proversion"] = Common.GetMiProFullVersion(viewModel.Pro);
                // The machinename parameter is omitted when the machine name is null or empty.
                if (!string.IsNullOrEmpty(Environment.MachineName))
                {
                    query["machinename"] = Environment.MachineName;
                }
                uriBuilder.Query = query.ToString();
            }
        }

        private void RefreshCurrentPage()
        {
            webViewControl.Refresh(true);
        }
        private void SetMyProductsNeedsRefresh()
        {
            _myProductsNeedsRefresh = true;
        }
        private void WebViewControl_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            Cursor = Cursors.Wait;
            // Links to the product host act as commands: action=updateall starts an update of all
            // products, otherwise a product_id starts a single install.
            if (e.Uri.Host == AwsRepositorySettings.ProductHost)
            {
                var vm = DataContext as MiMarketplaceViewModel;
                var query = HttpUtility.ParseQueryString(e.Uri.Query);
                var productId = query["product_id"];
                var action = query["action"];

                if (vm != null && !string.IsNullOrEmpty(action) && action == "updateall")
                {
                    vm.UpdateAllProducts();
                }
                else if (vm != null && productId != null)
                {
                    vm.InstallProduct(productId, false, true);
                }

                // Cancelled even when neither parameter is present, so the browser never loads
                // product-host pages.
                e.Cancel = true;
            }
            Cursor = Cursors.Arrow;
        }

        private void WebViewControl_Navigated(object sender, NavigationEventArgs e)
        {
            // The flag is cleared before reloading so one finished install or update-all causes
            // one reload of the page.
            if (_myProductsNeedsRefresh && e.Uri != null && e.Uri.AbsolutePath == _myProductsPagePath)
            {
                _myProductsNeedsRefresh = false;
                RefreshCurrentPage();
            }

            if (webViewControl.Document != null)
            {
                dynamic document = webViewControl.Document;
                // Returning false from the document's oncontextmenu handler suppresses the
                // browser's right-click menu.
                Func<bool> suppressContextMenu = () => false;
                document.oncontextmenu += suppressContextMenu;
            }
        }
    }
}
