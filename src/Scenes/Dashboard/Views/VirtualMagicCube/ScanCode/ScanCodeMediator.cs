/*
 * Mediator for the scan-code subsection. The scan button opens the device scanner, and each
 * scanned value is normalized and shown in the view. Closing the scanner restores application
 * signals and redeems any shown code. The redeem button also redeems the view's current code
 * directly.
 */
using Peldevio.Sections;
using Peldevio.Phone;
using Peldevio.Logging;
using Services;
using Peldevio.I18n;
using Utils;
using Utils.Code;

namespace Scenes.Dashboard.Views.VirtualMagicCube.ScanCode
{
  public class ScanCodeMediator : AbstractCodeRedeemMediator
  {
    public override ISubSectionView SubSectionView { get { return View; } }

    #region Injectable members

    [Inject]
    public ScanCodeView View { get; set; }

    [Inject]
    public IScannerService Scanner { get; set; }

    [Inject]
    public IBabel Babel { get; set; }

    [Inject]
    public IApplicationSignals ApplicationSignals { get; set; }

    #endregion

    //-----------------------------------------

    protected override void Init()
    {
      base.Init();
      Listeners.Register(View.ScanSignal, onScan).Register(View.RedeemSignal, onRedeem);
    }

    protected override void UpdateCode(string code)
    {
      View.Code = code;
    }

    //-----------------------------------------

    private readonly Logger logger = new Logger("ScanCodeMediator");

    private void onScan()
    {
      // Application signals stay deactivated for this mediator while the scanner is open and are
      // reactivated on EVENT_CLOSED.
      ApplicationSignals.DeactivateFor(this);
      // The callbacks are set before Scan so that messages and the close event reach this
      // mediator.
      Scanner.Init(onScannerMessage, onScannerEvent);
      Scanner.Scan(Babel.Get("welcome.btn_scanning"));
    }

    private void onRedeem()
    {
      RedeemCode(View.Code);
    }

    private void onScannerMessage(string data)
    {
        // A null scan becomes an empty string, so normalization and logging always get a string.
        if (data == null)
        {
            data = string.Empty;
        }

        string code = CodeNormalizer.GetCodeFromUrl(data, data);

        logger.Log(()=>"Scanned value: "+data + " -> " + code);
        UpdateCode(code);
    }

    private void onScannerEvent(string eventName)
    {
      logger.Log(()=> "Scanner event: "+eventName);
      if (eventName == "EVENT_CLOSED")
      {
        Scanner.Cleanup();
        ApplicationSignals.ActivateFor(this);
        // Closing the scanner redeems the code shown, if any, without a second tap.
        if (!string.IsNullOrEmpty(View.Code))
        {
          onRedeem();
        }
      }
    }
  }
}
