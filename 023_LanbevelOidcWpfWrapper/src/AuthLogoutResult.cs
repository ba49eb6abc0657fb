namespace Lanbevel.Oidc.Wpf.Wrapper
{
    /// <summary>
    /// The outcomes a sign-out can report, one for each known browser result.
    /// </summary>
    public enum AuthLogoutResult
    {
        Success, // Generic success
        HttpError, // Browser returned http error response
        UserCancel, // User cancelled the login
        Timeout, // User took too long to provide input
        UnknownError // Something else went wrong

    }
}
