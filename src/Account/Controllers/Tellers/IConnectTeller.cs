namespace Account.Controllers.Tellers
{
    public interface IConnectTeller
    {
        /// <summary>
        /// This takes both a Tormetro token and an access token, whereas
        /// IConnectController.ConnectWithTormetroB2C only takes the Tormetro token.
        /// </summary>
        void WithTormetroB2C(string tormetroAccessToken, string accessToken);
    }
}
