/*
 * Tracks each active delayer with its silent flag. It is blocked while any entry exists, and
 * silent when no entry is non-silent, which includes the empty case. Delay creates the view on
 * first use and refreshes it. Finish hides the view after the last entry leaves.
 */
using Peldevio.Collections;

namespace Peldevio.Suspending
{
  public class Suspender: ISuspender
  {
    public readonly Dictionary<object, bool> Delayer;

    private BlockPopupView delayView;

    public Suspender()
    {
      Delayer = new Dictionary<object, bool>();
    }

    public bool IsSilent
    {
      // Example: {a: true, b: false} is not silent.
      get { return !Delayer.ContainsValue(false); }
    }

    public bool IsBlocked
    {
      get { return !Delayer.IsEmpty; }
    }

    public void Delay(object delayer, bool silentMode = false)
    {
      // Delaying the same key again overwrites its mode.
      Delayer[delayer] = silentMode;
      showBlockScreen();
    }

    public void Finish(object delayer)
    {
      Delayer.Remove(delayer);
      if (Delayer.IsEmpty)
      {
        hideBlockScreen();
      }
      else
      {
        updateBlockScreen();
      }
    }

    private void showBlockScreen()
    {
      if (delayView == null)
      {
        prepareView();
      }

      updateBlockScreen();
    }

    private void updateBlockScreen()
    {
      if (delayView != null)
      {
        delayView.Show(IsSilent);
      }
    }

    private void hideBlockScreen()
    {
      if (delayView != null)
      {
        delayView.Hide();
      }
    }

    private void prepareView()
    {
      delayView = BlockPopupView.CreateInstance();
      delayView.Init();
    }
  }
}
