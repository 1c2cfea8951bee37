using Peldevio.Mediation;

namespace Account.Views.AutoLogin
{
    /// <summary>
    /// The auto login screen; it shows only while a remembered login runs.
    /// </summary>
    public class AutoLoginMapping : ViewMapping
    {
    }
}
