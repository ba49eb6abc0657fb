/*
 * Performs one login or logout inside a WPF dialog. The constructor stores the request and, if
 * given a handle, sets a native owner. Window_Loaded then runs the chosen client's browser flow,
 * stores the mapped result in LoginResponse or LogoutResponse, and closes the window. AuthClient
 * shows it with ShowDialog and reads those properties once it has closed.
 */
using Auth0.OidcClient;
using IdentityModel.OidcClient.Browser;
using Lanbevel.Oidc.Wpf.Wrapper.Helpers;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public partial class AuthHostWindow : Window
    {
        private AuthRequestType _typeOfAuthRequest;
        private Auth0ClientOptions _authConfig;
        private object _extraParameters;
        private IntPtr _parentWnd;
        /// <summary>
        /// These defaults stand until a flow succeeds, so an early close or an exception reads as
        /// an error.
        /// </summary>
        public AuthLoginResponse LoginResponse { get; private set; } = new AuthLoginResponse { IsError = true };
        public AuthLogoutResult LogoutResponse { get; private set; } = AuthLogoutResult.UnknownError;

        public bool UseForgeAuth { get; set; }

        public AuthHostWindow(AuthRequestType typeOfAuthRequest, Auth0ClientOptions authConfig, object extraParameters, IntPtr parentWnd)
        {
            _typeOfAuthRequest = typeOfAuthRequest;
            _authConfig = authConfig;
            _extraParameters = extraParameters;
            _parentWnd = parentWnd;

            // The owner is set through WindowInteropHelper because WPF's Owner property accepts
            // only WPF windows, not a native handle.
            if (_parentWnd != IntPtr.Zero)
            {
                WindowInteropHelper helper = new WindowInteropHelper(this);
                helper.Owner = _parentWnd;
            }

            InitializeComponent();
        }

        /// <summary>
        /// An async void event handler: exceptions from the awaits are caught below, and Close ends
        /// the ShowDialog that AuthClient is waiting on.
        /// </summary>
        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
            if(UseForgeAuth)
            {
                var client = new ForgeAuth0Client(_authConfig);
                // Only Login and Logout are handled; any other request type closes at once with
                // the default responses.
                if (_typeOfAuthRequest == AuthRequestType.Login)
                {
                    var result = await client.LoginAsync();
                    LoginResponse = result.ToLoginResponse();
                }
                else if (_typeOfAuthRequest == AuthRequestType.Logout)
                {
                    var result = await client.LogoutAsync();
                    LogoutResponse = result.ToLogoutResult();
                }
            }
            else
            {
                var client = new Auth0Client(_authConfig);
                if (_typeOfAuthRequest == AuthRequestType.Login)
                {
                    var result = await client.LoginAsync(_extraParameters);
                    LoginResponse = result.ToLoginResponse();
                }
                else if (_typeOfAuthRequest == AuthRequestType.Logout)
                {
                    var result = await client.LogoutAsync();
                    LogoutResponse = result.ToLogoutResult();
                }
            }
            }
            catch (Exception ex)
            {
                // The responses keep their error defaults; a failed login also carries the message.
                LoginResponse.Error = ex.Message;
            }
            // Close runs whether or not an await above failed.
            Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
