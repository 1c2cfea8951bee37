namespace Account.Models
{
    /// <summary>
    /// What the server asks for when a login needs the registration completed first.
    /// </summary>
    public class SignupInfo
    {
    }
}
