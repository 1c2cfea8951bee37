namespace Hooks
{
    /// <summary>
    /// Enumerates all moments implemented into the presentation sequence that may carry hooks.
    /// </summary>
    public enum HookMoment
    {
        /// <summary>
        /// Just after login and config got downloaded.
        /// </summary>
        PostLogin
    }
}
