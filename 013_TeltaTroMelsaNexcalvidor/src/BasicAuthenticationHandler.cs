using System;
using System.Windows.Interop;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace TeltaTro.MelsaNex.calvidor
{
	/// <summary>
	/// Summary description for BasicAuthenticationHandler.
	/// </summary>
	public class BasicAuthenticationHandler : IAuthenticationHandler
	{
		#region Nested classes

		/// <summary>
		/// Return code used by CredUIPromptForCredentials API function.
		/// </summary>
		protected enum CredUIReturnCodes
		{
			/// <summary>
			/// Win32 error values returned by the prompt and confirm calls; anything other than
			/// NO_ERROR or ERROR_CANCELLED is mapped to OtherError by GetCredentials.
			/// </summary>
			NO_ERROR = 0,
			ERROR_CANCELLED = 1223,
			ERROR_NO_SUCH_LOGON_SESSION = 1312,
			ERROR_NOT_FOUND = 1168,
			ERROR_INVALID_ACCOUNT_NAME = 1315,
			ERROR_INSUFFICIENT_BUFFER = 122,
			ERROR_INVALID_PARAMETER = 87,
			ERROR_INVALID_FLAGS = 1004,
		}

		/// <summary>
		/// Window flags to be passed into CredUIPromptForCredentials
		/// </summary>
		[Flags]
		protected enum CREDUIWIN_FLAGS
		{
			/// <summary>
			/// Use a generic credential UI. 
			/// (Windows XP and Windows Server 2003 only)
			/// </summary>
			GENERIC = 0x1,
			/// <summary>
			/// Display a checkbox with the label "Save Password". 
			/// (Windows XP and Windows Server 2003 only)
			/// </summary>
			CHECKBOX = 0x2,
			/// <summary>
			/// Only display and allow selection of credentials of the authentication package specified by <paramref name="pulAuthPackage"/>.
			/// </summary>
			AUTHPACKAGE_ONLY = 0x10,
			/// <summary>
			/// Only allow credentials to be provided that are specified by <paramref name="pInputCredential"/>. 
			/// If <paramref name="pInputCredential"/> is <c>null</c>, then the dialog box displays a console only.
			/// </summary>
			IN_CRED_ONLY = 0x20,
			/// <summary>
			/// These window flags belong to CredUIPromptForWindowsCredentials, which takes
			/// CREDUIWIN_FLAGS, not to CredUIPromptForCredentials.
			/// </summary>
			ENUMERATE_ADMINS = 0x100,
			ENUMERATE_CURRENT_USER = 0x200,
			SECURE_PROMPT = 0x1000,
			PACK_32_WOW = 0x10000000,
		}

		/// <summary>
		/// Flags that are passed into the CredUIPromptForCredentials API function.
		/// </summary>
		[Flags]
		protected enum CREDUI_FLAGS
		{
			/// <summary>
			/// The user name parameter must contain an incorrect user name before CredUIPromptForCredentials is called 
			/// and should be used with returned values when CREDUI_FLAGS_DO_NOT_PERSIST is specified.
			/// </summary>
			INCORRECT_PASSWORD = 0x00000001,

			/// <summary>
			/// Do not persist the credentials using any of the CredPack APIs. 
			/// If the credentials will be stored with CredWrite, this flag is not necessary.
			/// </summary>
			DO_NOT_PERSIST = 0x00000002,

			/// <summary>
			/// If the @pszUserName and @pszPassword parameters specify a user in the Administrators security group, 
			/// the credential UI will start filled with those values.
			/// </summary>
			REQUEST_ADMINISTRATOR = 0x00000004,

			/// <summary>
			/// Do not show certificates as candidates for user names.
			/// </summary>
			EXCLUDE_CERTIFICATES = 0x00000008,

			/// <summary>
			/// Only finalize the dialog box if a certificate credential can be returned. 
			/// Applications that are Authenticode-enabled should specify this flag.
			/// </summary>
			REQUIRE_CERTIFICATE = 0x00000010,

			/// <summary>
			/// Shows a "Save" check box whose state comes back through pfSave; GetCredentials does
			/// not set this flag, so save stays false.
			/// </summary>
			SHOW_SAVE_CHECK_BOX = 0x00000040,

			/// <summary>
			/// Always show the credential UI (as opposed to only showing it if it is necessary to obtain credentials).
			/// </summary>
			ALWAYS_SHOW_UI = 0x00000080,

			/// <summary>
			/// Only certs found on a smart card should be selectable. 
			/// If there are no smart cards in a reader, the credential UI will prompt for a different certificate, 
			/// for smart card readers with missing or invalid smart cards.
			/// </summary>
			REQUIRE_SMARTCARD = 0x00000100,

			/// <summary>
			/// Only passwords are accepted; certificates and smart cards are not offered.
			/// </summary>
			PASSWORD_ONLY_OK = 0x00000200,

			/// <summary>
			/// The user name parameter must be validated by the credential provider passed in the username field. 
			/// If the user name parameter is not valid, the credential UI will display a validation Balloon tip 
			/// with the message specified to the user to ask for an alternative name.
			/// </summary>
			VALIDATE_USERNAME = 0x00000400,

			/// <summary>
			/// The user name parameter must be in complete format. 
			/// Credential UI will not return short names for the user name parameter.
			/// </summary>
			COMPLETE_USERNAME = 0x00000800,

			/// <summary>
			/// Persisting is left to the credential manager here; GetCredentials keeps results in
			/// the in-process CredentialCache instead.
			/// </summary>
			PERSIST = 0x00001000,

			/// <summary>
			/// The credential returned by CredUIPromptForCredentials must include a target name.
			/// </summary>
			SERVER_CREDENTIAL = 0x00004000,

			/// <summary>
			/// With this flag the caller must report the outcome through CredUIConfirmCredentials
			/// for the same target name, or the prompt state for that target is left pending.
			/// </summary>
			EXPECT_CONFIRMATION = 0x00020000,

			/// <summary>
			/// Generic credentials are treated as a plain user name and password pair rather than a
			/// Windows logon, which suits Basic and proxy sign-in.
			/// </summary>
			GENERIC_CREDENTIALS = 0x00040000,

			/// <summary>
			/// Keys the stored credential by user name as well as target.
			/// </summary>
			USERNAME_TARGET_CREDENTIALS = 0x00080000,

			/// <summary>
			/// The supplied user name cannot be changed by the user.
			/// </summary>
			KEEP_USERNAME = 0x00100000,
		}

		/// <summary>
		/// CredUIPromptForCredentials supporting structure (CREDUI_INFO)
		/// </summary>
		protected struct CREDUI_INFO
		{
			/// <summary>
			/// Size of the structure, in bytes.
			/// </summary>
			public int cbSize;

			/// <summary>
			/// The parent window.
			/// </summary>
			public IntPtr hwndParent;

			/// <summary>
			/// The message to be displayed above the controls.
			/// </summary>
			public string pszMessageText;

			/// <summary>
			/// The title for the application-defined message.
			/// </summary>
			public string pszCaptionText;

			/// <summary>
			/// The banner to be displayed in the window.
			/// </summary>
			public IntPtr hbmBanner;
		}
        #endregion

        #region Static Functions

        /// <summary>
        /// Confirms or rejects the credentials obtained for a target name.
        /// </summary>
        [DllImport("credui.dll", CharSet = CharSet.Ansi)]
        protected static extern CredUIReturnCodes CredUIConfirmCredentials(string targetName, [MarshalAs(UnmanagedType.Bool)] bool confirm);

        /// <summary>
        /// Prompts the user for credentials
        /// </summary>
        /// <remarks>
        /// The user name and password produced by this technique can be used to call the WinNetAddConnection or WNetUseConnection function to connect to a network resource using the user's credentials. 
        /// This allows applications to use the authentication features provided by Windows along with application specific credential processing.
        /// </remarks>
        /// <param name="credUI">CREDUI_INFO supporting structure to configure dislay</param>
        /// <param name="dwAuthError">Must specify zero for this parameter. (Authentication error reported)</param>
        /// <param name="pulAuthPackage">The authentication package.</param>
        /// <param name="pvInAuthBuffer">Buffer containing information about credentials</param>
        /// <param name="ulInAuthBufferSize">The size, in bytes, of the buffer pointed to by pvInAuthBuffer.</param>
        /// <param name="ppvOutAuthBuffer">Address that receives a pointer to a buffer that specifies the authentication package's data. This buffer must be freed by calling CoTaskMemFree when you are finished with it.</param>
        /// <param name="pulOutAuthBufferSize">Contains the size, in bytes, of the buffer pointed to by ppvOutAuthBuffer.</param>
        /// <param name="pfSave">Pointer to a Boolean variable. On input, the variable specifies the initial value for the Save store credentials check box. On output, the variable indicates whether the credentials were stored.</param>
        /// <param name="dwFlags">One or more of CREDUIWIN_FLAGS enumeration values.</param>
        /// <returns>Returns 0 if successful, or an error code for errors.</returns>
        [DllImport("credui.dll", CharSet = CharSet.Unicode)]
		protected static extern CredUIReturnCodes CredUIPromptForWindowsCredentials(ref CREDUI_INFO credUI,
			uint dwAuthError,
			ref uint pulAuthPackage,
			IntPtr pvInAuthBuffer,
			uint ulInAuthBufferSize,
			out IntPtr ppvOutAuthBuffer,
			[MarshalAs(UnmanagedType.U4)]out uint pulOutAuthBufferSize,
            [MarshalAs(UnmanagedType.Bool)] ref bool pfSave,
            CREDUIWIN_FLAGS dwFlags);

        /// <summary>
        /// Prompts the user for credentials
        /// </summary>
        /// <remarks>
        /// The user name and password produced by this technique can be used to call the WinNetAddConnection or WNetUseConnection function to connect to a network resource using the user's credentials. 
        /// This allows applications to use the authentication features provided by Windows along with application specific credential processing.
        /// </remarks>
        /// <param name="credUI">CREDUI_INFO supporting structure to configure dislay</param>
        /// <param name="pszTargetName">The name of the computer or server requiring the credentials. This parameter can be either a Null-terminated ANSI or Unicode string.</param>
        /// <param name="Reserved">Reserved for future use. This parameter is unused.</param>
        /// <param name="dwAuthError">The authentication error. When this parameter is zero, the user is being prompted in the normal fashion. 
        ///Applications should pass their most common error code in this parameter so the user has an explanation for the authentication request. 
        ///The Microsoft Windows Networking (MPR) error codes are documented as part of the WNetAddConnection2 function.</param>
        /// <param name="pszUserName">Pointer to the null-terminated string that contains the user name. This parameter may be NULL. 
        /// A caller may specify a user name if they wish to request that the caller be prompted for credentials as a different user. 
        /// The pszUserName parameter is treated the same as the pszUserName parameter to the WNetUseConnection function.</param>
        /// <param name="ulUserNameMaxChars">Specifies the maximum number of characters that can be copied to the buffer that has its address specified by the pszUserName parameter, including the terminating null character.</param>
        /// <param name="pszPassword">Pointer to the null-terminated string that contains the password. This parameter may be NULL. A caller may specify a password if they wish to prefill the password control. This allows pre-validation of the username/password, or provide the end user with the ability to correct an invalid password.</param>
        /// <param name="ulPasswordMaxChars">Specifies the maximum number of characters that can be copied to the buffer that has its address specified by the pszUserName parameter, including the terminating null character.</param>
        /// <param name="pfSave">[in, out, optional] Pointer to a Boolean variable. On input, the variable specifies the initial value for the Save store credentials check box. On output, the variable indicates whether the credentials were stored.</param>
        /// <param name="dwFlags">A combination of flags that comprise the CREDUI_FLAGS enumeration.</param>
        /// <returns>If the function succeeds, the function returns NO_ERROR.
        /// If the function fails, the return code indicates the error. 
        /// The caller should never respond to the return code by requesting the end user to enter credentials; doing so could expose the user to a security attack.</returns>
        [DllImport("credui.dll", CharSet = CharSet.Ansi)]
        protected static extern CredUIReturnCodes CredUIPromptForCredentials(ref CREDUI_INFO credUI,
            string pszTargetName,
            IntPtr Reserved,
            uint dwAuthError,
            StringBuilder pszUserName,
            uint ulUserNameMaxChars,
            StringBuilder pszPassword,
            uint ulPasswordMaxChars,
            [MarshalAs(UnmanagedType.Bool)] ref bool pfSave,
            CREDUI_FLAGS dwFlags);
		#endregion
		#region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        public BasicAuthenticationHandler(Uri uri)
		{
			// The host of this URI becomes the target name shown in the dialog and passed to the
			// confirm call, so one handler serves exactly one host.
			_uri = uri;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// The authentication type handled by this class.
		/// </summary>
		public string AuthType => _authType;
        #endregion

        #region Public methods

        /// <see cref="IAuthenticationHandler.SetAuthentication"/>
        public void SetAuthentication(HttpWebRequest request)
		{
		}

		/// <summary>
		/// Obtains authentication credentials from the user by prompting the user
		/// with a dialog.
		/// </summary>
		/// <param name="parentWindow">Window handle to parent the login window</param>
		/// <param name="credentials">Existing credentials to use for the prompt</param>
		/// <returns>
        /// Authenticating.AuthenticationReturnCode WindowsCredentialCacheHandle value
        /// </returns>
        public virtual AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
		{
            // Only the host is used as the target, so different ports or schemes on one host share
            // a single prompt target.
            var targetUri = _uri.Host;
            var credUI = new CREDUI_INFO();
            credUI.hwndParent = parentWindow;
            // cbSize must be taken after the struct exists; the native call rejects the struct if
            // the size does not match its own layout.
            credUI.cbSize = Marshal.SizeOf(credUI);
            var save = false;
            StringBuilder userName;
            StringBuilder passWord;

            // A non-null credential pre-fills the dialog, so a retry after a 401 shows the name
            // that failed.
            if (credentials != null)
            {
                // The capacity equals the max char count passed below, so the native side writes
                // at most 100 chars including the terminator into each buffer.
                userName = new StringBuilder(credentials.UserName, _maxUserName);
                passWord = new StringBuilder(credentials.Password, _maxPassword);
            }
            else
            {
                userName = new StringBuilder(_maxUserName);
                passWord = new StringBuilder(_maxPassword);
            }

            // ALWAYS_SHOW_UI forces the dialog even when a saved credential exists, so the user
            // can correct a rejected password. The zero error code gives the dialog no failure
            // reason to display.
            CredUIReturnCodes result = CredUIPromptForCredentials(ref credUI, targetUri, IntPtr.Zero, 0, userName, _maxUserName, passWord, _maxPassword, ref save, CREDUI_FLAGS.EXPECT_CONFIRMATION | CREDUI_FLAGS.GENERIC_CREDENTIALS | CREDUI_FLAGS.ALWAYS_SHOW_UI);
			// This confirms with true only when the prompt succeeded, and with false on cancel or error;
			// EXPECT_CONFIRMATION above makes the confirm call required.
			CredUIConfirmCredentials(targetUri, result == CredUIReturnCodes.NO_ERROR);
			if (result == CredUIReturnCodes.NO_ERROR)
            {
                // The ref parameter is replaced only on success, so on cancel or error the caller
                // keeps the credential it passed in, possibly null.
                credentials = new NetworkCredential(userName.ToString(), passWord.ToString());
            }

            // Callers rely on Cancelled being distinct: HandleWebException turns it into
            // OperationCanceledException rather than rethrowing the web error.
            switch (result)
			{
				case CredUIReturnCodes.NO_ERROR:
                    return AuthenticationReturnCode.NoError;
				case CredUIReturnCodes.ERROR_CANCELLED:
                    return AuthenticationReturnCode.Cancelled;
                default:
					return AuthenticationReturnCode.OtherError;
			}
		}

		/// <see cref="IAuthenticationHandler.GetCachedCredentialsForHandler"/>
		public NetworkCredential GetCachedCredentialsForHandler()
        {
            // Reads the process-wide cache from DefaultCredentialManager, not from any
            // CredentialManager instance that created this handler.
            return CredentialManager.DefaultCredentialManager.Credentials.GetCredential(_uri, _authType);
        }

		/// <see cref="IAuthenticationHandler.SetCachedCredentialsForHandler"/>
		public void SetCachedCredentialsForHandler(NetworkCredential credentials)
		{
			// CredentialCache.Add throws on a duplicate uri and auth type, so the old entry is
			// removed first; passing null just clears the entry.
			CredentialManager.DefaultCredentialManager.Credentials.Remove(_uri, _authType);
			if (credentials != null)
			{
				CredentialManager.DefaultCredentialManager.Credentials.Add(_uri, _authType, credentials);
			}
		}

		/// <summary>
		/// Removing an entry that is absent is a no-op in CredentialCache.
		/// </summary>
		public void ClearCachedCredentialsForHandler()
		{
			CredentialManager.DefaultCredentialManager.Credentials.Remove(_uri, _authType);
		}
		#endregion

		#region Private data

		/// <summary>
		/// Both limits count characters including the terminating null, so at most 99 visible
		/// characters are returned.
		/// </summary>
		private const int _maxUserName = 100;
		private const int _maxPassword = 100;
        private Uri _uri;
        /// <summary>
        /// Static, so every instance shares the "Basic" key in the credential cache.
        /// </summary>
        private static string _authType="Basic";
        #endregion
    }
}
