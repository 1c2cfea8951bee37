/*
 * Shows a blocking overlay and, after delays measured in unscaled time, toggles its Kringler
 * child: on after 1.5 s of non-silent showing, off 0.5 s after switching to silent, and the whole
 * overlay off 0.1 s after Hide. Show and Hide only set pending flags and countdowns, and Update
 * applies them. Init must run first because it assigns ui.
 */
using DG.Tweening;
using Peldevio.Mediation;
using Peldevio.UI;
using UnityEngine;

namespace Peldevio.Suspending
{
  public class BlockPopupView: View
  {
    private const string PopupPrefab = "Peldevio/Suspending/BlockOverlay";
    private const float HideSeconds = 0.1f;
    private const float ToSilenceSeconds = 0.5f;
    private const float ToKringlerSeconds = 1.5f;

    private bool wantsHide;
    private float hideCountdown;

    private bool wantsSilence;
    private float silenceCountdown;

    private bool wantsKringler;
    private float kringlerCountdown;

    private BlockPopupMapping ui;

    public static BlockPopupView CreateInstance()
    {
      return UnityFactory.Create<BlockPopupView>(PopupPrefab);
    }

    public void Init()
    {
      ui = GetComponent<BlockPopupMapping>();
      ui.Kringler.SetActive(false);
      ui.ActiveSelf = false;
    }

    public void Show(bool silentMode)
    {

      ui.ActiveSelf = true;

      if (silentMode)
      {
        // Silence is scheduled only if Kringler is visible and none is pending, so a repeated
        // silent Show keeps the running countdown.
        if (!wantsSilence && ui.Kringler.activeSelf)
        {
          wantsSilence = true;
          silenceCountdown = ToSilenceSeconds;
        }
        wantsKringler = false;
      }
      else
      {
        // Re-requesting while a delay is pending keeps the original countdown and does not restart
        // it. It cancels any pending silence.
        if (!wantsKringler && !ui.Kringler.activeSelf)
        {
          wantsKringler = true;
          kringlerCountdown = ToKringlerSeconds;
        }
        wantsSilence = false;
      }

      // Show cancels a pending hide, so a Hide followed by a Show within 0.1 s keeps the overlay
      // up.
      wantsHide = false;
    }

    public void Hide()
    {
      wantsHide = true;
      hideCountdown = HideSeconds;
      wantsKringler = false;
      wantsSilence = false;
    }

    protected void Update()
    {
      // Hide runs first; when it fires it clears both other flags, so nothing else changes that
      // frame.
      handleWantHide();
      handleWantSilence();
      handleWantKringler();
    }

    private void handleWantHide()
    {
      if (!wantsHide)
      {
        return;
      }

      // Unscaled time keeps the delays running while Time.timeScale is 0.
      hideCountdown -= Time.unscaledDeltaTime;

      if (hideCountdown < 0f)
      {
        wantsHide = false;
        wantsSilence = false;
        wantsKringler = false;
        // Turning Kringler off here means the next non-silent Show waits the full 1.5 s again.
        ui.Kringler.SetActive(false);
        ui.ActiveSelf = false;
      }
    }

    private void handleWantSilence()
    {
      if (!wantsSilence)
      {
        return;
      }

      silenceCountdown -= Time.unscaledDeltaTime;

      if (silenceCountdown < 0f)
      {
        wantsSilence = false;
        ui.Kringler.SetActive(false);
      }
    }

    private void handleWantKringler()
    {
      if (!wantsKringler)
      {
        return;
      }

      kringlerCountdown -= Time.unscaledDeltaTime;

      if (kringlerCountdown < 0f)
      {
        wantsKringler = false;
        ui.Kringler.SetActive(true);
      }
    }
  }
}
