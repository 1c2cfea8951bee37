using Peldevio.Signals;
using Services.Code;

namespace Controllers
{
    /// <summary>
    /// Offers the code of the link the app was opened with, until that code is redeemed.
    /// </summary>
    public class PrefilledCodeController : IPrefilledCodeController
    {
        [Inject] public IOpenUrlCodeService OpenUrlCodeService { get; set; }
        [Inject] public IRedeemedCodesServices RedeemedCodes { get; set; }

        public Signal CodeChangeSignal { get; } = new Signal();

        public string CurrentCode
        {
            get { return RedeemedCodes.AlreadyRedeemed(LastCode) ? string.Empty : LastCode; }
        }

        /// <summary>
        /// The link's code, redeemed or not.
        /// </summary>
        public string LastCode
        {
            get { return OpenUrlCodeService.CurrentCode; }
        }
    }
}
