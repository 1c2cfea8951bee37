/*
 * Pooled sticker view. Fill loads the sticker's texture from an asset bundle, records whether it
 * should be shown rotated, and resets the inner rotation left by a previous use.
 */
using Peldevio.UI;
using System;
using Models;
using Assets.Services;
using UnityEngine;
using DG.Tweening;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
  public sealed class StickerView : ContentView
  {
    private StickerMapping ui;

    public Transform RotationTransform { get { return ui.RotationTransform; } }

    public bool Rotated { get; private set; }

    public override void Init()
    {
      base.Init();
      ui = GetComponent<StickerMapping>();
    }

    public void Fill(CubeContentView.StickerEntry entry, IAssetManager assetManager)
    {
      if (entry.Sticker != null)
      {
        loadTextureForSticker(entry.Sticker, assetManager);
      }
      resetRotation();
    }

    private void resetRotation()
    {
      // Kills running tweens without completing them, then zeroes the angle so a reused view
      // starts upright.
      RotationTransform.DOKill(false);
      RotationTransform.localEulerAngles = Vector3.zero;
    }


    private void loadTextureForSticker(Sticker sticker, IAssetManager assetManager)
    {
      // The bundle is the lower-cased group UID plus the configured extension; the texture is the
      // sticker's index in its group.
      string bundleName = sticker.group_uid.ToLowerInvariant() + AppConfig.Assets.BundleExtension;
      string textureName = sticker.index_in_group.ToString();

      assetManager.GetTexture(AssetType.StickerImages, 
        bundleName, 
        textureName, 
        safeSetTexture);

      Rotated = sticker.info.rotated;
    }

    private void safeSetTexture(Texture2D texture)
    {
      // The texture arrives through a callback, and the view may have been destroyed by then.
      if (IsDestroyed)
      {
        return;
      }

      ui.Renderer.material.mainTexture = texture;
    }
  }

}
