using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Interop;

namespace TeltaTro.MelsaNex.calvidor
{
    /// <summary>
    /// Interaction logic for SecurityAlert.xaml
    /// </summary>
    public partial class SecurityAlert : Window
    {
        /// <summary>
        /// Kept only so the View Certificate button can show it.
        /// </summary>
        readonly X509Certificate _certificate;

        /// <summary>
        /// The CRYPTUI_FLAGS is used to specify options for cryptographic user interface (UI). This enumeration defines
        /// the valid flags for the dwFlags member of the CRYPTUI_VIEWCERTIFICATE_STRUCT structure.
        /// </summary>
        [Flags]
        private enum CRYPTUI_FLAGS
        {
            // Don't display the Certificate Hierarchy page.
            CRYPTUI_HIDE_HIERARCHYPAGE = 0x0001,
            // Don't display the Certificate Details page.
            CRYPTUI_HIDE_DETAILPAGE = 0x0002,
            // Don't allow the user to edit the certificate's properties.
            CRYPTUI_DISABLE_EDITPROPERTIES = 0x0004,
            // Allow the users to edit the certificate's properties.
            CRYPTUI_ENABLE_EDITPROPERTIES = 0x0008,
            // Don't add the certificate to the “Other People” store.
            CRYPTUI_DISABLE_ADDTOSTORE = 0x0010,
            // Allow the users to add the certificate to a store
            CRYPTUI_ENABLE_ADDTOSTORE = 0x0020,
            // Display the Accept and Decline buttons rather than the OK button.
            CRYPTUI_ACCEPT_DECLINE_STYLE = 0x0040,
            // If pCryptProviderData is not NULL and if the trust is not checked in that structure, turn off the warning about the trust failure.
            CRYPTUI_IGNORE_UNTRUSTED_ROOT = 0x0080,
            // This flag specifies that we must not open any additional certificate stores to search for potential issuers of the subject certificate.
            CRYPTUI_DONT_OPEN_STORES = 0x0100,
            // This flag specifies that we must open only the root store to search for potential issuers of the subject certificate.
            CRYPTUI_ONLY_OPEN_ROOT_STORE = 0x0200,
            // Display a warning when the root is not the original root. Optional.
            CRYPTUI_WARN_UNTRUSTED_ROOT = 0x0400,
            // If the CRYPTUI_ACCEPT_DECLINE_STYLE flag is  on, the new UI IMPLICITLY allows the user to see the certificate, but does not 
            // presenting the "View Certificate" button. With this flag set, a certificate will always be displayed, even if the UI does not find a trust chain.
            //
            // If a trust provider is specified and it supports revocation checking, this flag enables revocation checking on the end certificate only. 
            // If the check fails, the UI fails, warning the user / displaying the certificate at the point of failure.
            // Note that this flag is only settable on Windows Vista and Windows Server 2008, or later.
            // For Windows XP and Windows Server 2003, enable no revocation checking on the chain.
            CRYPTUI_ENABLE_REVOCATION_CHECKING = 0x0800,
            // Display a warning when the policy of the remote certificates in the chain is not acceptable to the current user - for example, an end certificate 
            // may content extensions that are critical for the current user, but are not the ones supplied by the remote certificate store. This flag will also 
            // warn the user if the remote access stores could not be retrieved.
            CRYPTUI_WARN_REMOTE_TRUST = 0x1000,
            // Don't let the user export the certificate.
            CRYPTUI_DISABLE_EXPORT = 0x2000,
            // If a trust provider is specified and it supports revocation checking, this flag enables revocation checking on the end certificate only. 
            // If the check fails, the UI fails, warning the user / displaying the certificate at the point of failure.
            // Note that this flag is only settable on Windows Vista and Windows Server 2008, or later.
            // For Windows XP and Windows Server 2003, enable no revocation checking on the chain.
            CRYPTUI_ENABLE_REVOCATION_CHECK_END_CERT = 0x4000,
            // If a trust provider is specified and it supports revocation checking, this flag enables checking on the entire chain. Note that the UI does
            // still timeout if revocation checks take too long. The last certificate that could be retrieved is displayed.
            // Note that this flag is only settable on Windows Vista and Windows Server 2008, or later. 
            // For Windows XP and Windows Server 2003, check only the end certificate for revocation (that is, ignore any revocation checking flags enabled
            // with the CRYPTUI_ENABLE_REVOCATION_CHECK_END_CERT flag).
            CRYPTUI_ENABLE_REVOCATION_CHECK_CHAIN = 0x8000,
            // If a trust provider is specified and it supports revocation checking, this flag enables checking on the entire chain. Note that the UI does
            // still timeout if revocation checks take too long. The last certificate that could be retrieved is displayed.
            // Note that this flag is only settable on Windows Vista and Windows Server 2008, or later. 
            // For Windows XP and Windows Server 2003, check only the end certificate for revocation (that is, ignore any revocation checking flags enabled
            // with the CRYPTUI_ENABLE_REVOCATION_CHECK_END_CERT flag).
            CRYPTUI_ENABLE_REVOCATION_CHECK_CHAIN_EXCLUDE_ROOT = 0x0800,
        }

        /// <summary>
        /// The CRYPTUI_VIEWCERTIFICATE_STRUCT structure is used to display a full UI dump of a specified certificate, including the ability to view 
        /// the entire trust chain, view the detailed certificate properties and install the certificate into a certificate store.
        /// </summary>
        private struct CRYPTUI_VIEWCERTIFICATE_STRUCT
        {
            /// <summary>
            /// Field order and types must match the native layout, since the struct is passed by
            /// reference to CryptUIDlgViewCertificate.
            /// </summary>
            public int dwSize;                                // Required: Must be set to sizeof(CRYPTUI_VIEWCERTIFICATE_STRUCT).
            public IntPtr hwndParent;                                // Optional: HWND of parent window.
            public int dwFlags;                               // Optional: View Certificate Flags.
            [MarshalAs(UnmanagedType.LPWStr)] public string szTitle;  // Optional: Title. If set can use to override dialog box title.
            public IntPtr pCertContext;                              // Required: Certificate (PCCERT_CONTEXT) to display
            public IntPtr rgszPurposes;                              // Optional: Array of OID strings that specifies that usage of the certificate to check. If NULL, check usage is not checked.
            public int cPurposes;                             // Optional: Number of OID strings in rgszPurposes.   
            public IntPtr pCryptProviderData;                        // Optional: If specified, the certificate chain contained in this struct is the one displayed.
            /// <summary>
            /// A bool field marshals as a four-byte Win32 BOOL by default, matching the native
            /// field size.
            /// </summary>
            public bool fpCryptProviderDataTrustedUsage;      // If TRUE, indicates that the pCryptProviderData is trusted CTL usage.
            public int idxSigner;                             // Optional: Specifies the location in the certificate store to start the chain engine.
            public int idxCert;                               // Optional: Specifies the location in the certificate store to start the chain engine.
            public bool fCounterSigner;                       // Optional: TRUE if want to use idxCounterSigner in pCryptProviderData.
            public int idxCounterSigner;                      // Optional: Specifies the location in pCryptProviderData of the counter signature chain.
            public int cStores;                               // Optional: Count of the number of cert stores in rghStores
            public IntPtr rghStores;                                 // Optional: Additional cert stores that should be searched when building chain for certificate.
            public int cPropSheetPages;                       // Optional: Count of the number of extra pages to be appended at the end of the UI property page
            public IntPtr rgPropSheetPages;                          // Optional: Handles to extra pages to be appended at the end of the UI property page
            public int nStartPage;                            // Optional: 0-based index into property pages to specify which one to start first.
        }

        /// <summary>
        /// CharSet.Auto selects the wide-character variant on current Windows, matching the LPWStr
        /// title field.
        /// </summary>
        [DllImport("CryptUI.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "CryptUIDlgViewCertificate")]

        private static extern bool CryptUIDlgViewCertificate(ref CRYPTUI_VIEWCERTIFICATE_STRUCT pCertViewInfo,
                                                             ref bool pfPropertiesChanged);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="certificate"></param>
        /// <param name="message"></param>
        private SecurityAlert(Uri uri, X509Certificate certificate, string message)
        {
            // The named controls exist only after InitializeComponent has run.
            InitializeComponent();

            if (TxtHost != null)
            {
                // The SSL_Host resource is a format string whose first placeholder receives the
                // host name; uri must not be null.
                TxtHost.Text = string.Format(Properties.Resources.SSL_Host, uri.Host);
            }

            if (TxtMessage != null)
            {
                TxtMessage.Text = message;
            }
            // The certificate is stored without checks; a null one fails only when View
            // Certificate is clicked.
            _certificate = certificate;
        }

        /// <summary>
        /// Show the dialog.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="certificate"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool ShowDialog(Uri uri, X509Certificate certificate, string message)
        {
            var securityAlert = new SecurityAlert(uri, certificate, message);
            // ShowDialog returns a nullable bool, and a null result counts as No.
            return (securityAlert.ShowDialog() == true) ? true : false;
        }

        /// <summary>
        /// Implementation of the CryptUIDlgViewCertificate() win32 function that displays a certificate in a dialog box.
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/aa381353.aspx
        /// </summary>
        /// <param name="certificate">Certificate to view</param>
        /// <returns>True if the user clicks OK to dismiss the certificate viewer.</returns>
        private bool ViewCertificate(X509Certificate certificate)
        {
            var viewInfo = new CRYPTUI_VIEWCERTIFICATE_STRUCT();
            var hwndSource = (PresentationSource.FromVisual(this) as HwndSource);
            if (hwndSource != null)
            {
                viewInfo.hwndParent = hwndSource.Handle;
            }
            // The handle is the native certificate context and has to stay valid while the viewer
            // is open; the field keeps the certificate alive.
            viewInfo.pCertContext = certificate.Handle;
            // dwSize must be set from the managed layout so the native side knows which struct
            // version it has received.
            viewInfo.dwSize = Marshal.SizeOf(viewInfo);
            viewInfo.nStartPage = 0;

            var propertiesChanged = false;
            // Returns true only when the user clicks OK in the viewer.
            return CryptUIDlgViewCertificate(ref viewInfo, ref propertiesChanged);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnViewCertificate_Click(object sender, RoutedEventArgs e)
        {
            // The result is ignored, so viewing the certificate never answers the alert; the user
            // must still choose Yes or No.
            ViewCertificate(_certificate);
        }
    }
}
