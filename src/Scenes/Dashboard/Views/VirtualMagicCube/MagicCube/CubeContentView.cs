/*
 * Builds the queued animations that carry packs or stickers out of the magic cube. Each build call
 * takes views from pools and places every item at a start marker. It then staggers show tweens
 * toward the show markers, with decor bursts on some items, and moves the items to the out marker
 * in reverse order. The returned IQueueable ends by releasing the views, so they stay acquired
 * until the queue runs that step. PostCunstruct creates the pools and must run before any build
 * call.
 */
using Peldevio.Mediation;
using Peldevio.Particles;
using Peldevio.Pooling;
using Peldevio.UI;
using Peldevio.Collections;
using Peldevio.Queues;
using UnityEngine;
using DG.Tweening;
using Scenes.Dashboard.Views.Main.Packs;
using Models;
using Assets.Services;
using Services;
using Controllers;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
  public sealed class CubeContentView : View
  {
    #region Inner class

    /// <summary>
    /// Pairs a repository sticker with whether the player's album already holds its ID;
    /// StickerView.Fill consumes it.
    /// </summary>
    public sealed class StickerEntry
    {
      public Models.Sticker Sticker { get; set; }
      public bool IsNew { get; set; }
    }

    #endregion

    #region Injectable
    [Inject]
    public IAssetManager AssetManager { get; set; }

    [Inject]
    public IStackController StackController { get; set; }

    [Inject]
    public IStickerRepository StickerRepo { get; set; }

    #endregion

    //-------------------------------------------

    [PostConstruct]
    public void PostCunstruct()
    {
      ui = GetComponent<CubeContentMapping>();
      // The create and remove callbacks instantiate views under ContentHolder and destroy their
      // game objects.
      packPool = new Pool<ContentView>(createPack, removePack, startCapacity: 1);
      stickerPool = new Pool<StickerView>(createSticker, removeSticker, startCapacity: 1);
      decorPool = new Pool<Decor>(createDecor, removeDecor, startCapacity: 1);
    }

    //-------------------------------------------

    public IQueueable BuildPacksAnimations(long amount)
    {
      // The long count is cast to int and one pooled pack view is acquired per unit; zero gives
      // empty show and out phases.
      List<IContent> content = packs((int)amount);
      // The release runs as the script's last step, after the out phase.
      return Q.Script(buildAnimations(content), Q.Delegation(delegate {
        content.ForEach(p => packPool.Release(p as ContentView));
      }));
    }
    
    public IQueueable BuildStickersAnimations(List<long> stickerIds)
    {
      List<IContent> content = stickers(stickerIds);

      return Q.Script(buildAnimations(content), Q.Delegation(delegate {
        content.ForEach(p => stickerPool.Release(p as StickerView));
      }));
    }

    //-------------------------------------------

    /// <summary>
    /// shows pack in cube with animation. Consists of two parts:
    /// 1. Out of cube to visible position
    /// 2. Small decorative rotation in idle position
    /// <see cref="StartMarkers"/>
    /// <see cref="ShowMarkers"/>
    /// <see cref="OutMarker"/>
    /// /// </summary>
    /// <param name="content"></param>
    /// <param name="marker"></param>
    /// <returns>animation in form of <see cref="Sequence"/></returns>
    private IQueueable BuildShow(IContent content, Transform marker)
    {
      // animation settings
      Ease ease = ui.VerticalEase;
      float delay = ui.OutOfCubeHorizontalTime;
      float duration = ui.OutOfCubeVerticalDuration;
      float horizontalTime = ui.OutOfCubeHorizontalDuration;

      float restDuration = duration - ui.OutOfCubeHorizontalTime;
      RotateMode mode = content.LocalRotation.z < marker.localEulerAngles.z ? RotateMode.Fast : RotateMode.FastBeyond360;

      // With the default values, the vertical move and the scale run from 0 to 1.2 s. The X and Z
      // moves start at 0.4 s and last 2.5 s, ending at 2.9 s. The rotation runs from 0.4 to 1.2 s,
      // because restDuration is 1.2 minus 0.4.
      Sequence sequence = DOTween.Sequence()
        .Insert(delay, content.Me.DOMoveX(marker.position.x, horizontalTime).SetEase(ui.OutOfCubeEase))
        .Insert(delay, content.Me.DOMoveZ(marker.position.z, horizontalTime).SetEase(ui.OutOfCubeEase))
        .Insert(0, content.Me.DOLocalMoveY(marker.localPosition.y, duration).SetEase(ease))
        .Insert(0, content.Me.DOScale(marker.localScale, duration).SetEase(ease))
        .Insert(delay, content.Me.DORotate(marker.localEulerAngles, restDuration, mode).SetEase(ease));

      StickerView stickerView = content as StickerView;
      // Rotated stickers also turn their inner rotation transform to -90 on z, over the same
      // window as the main rotation.
      if (stickerView != null && stickerView.Rotated)
      {
        sequence.Insert(delay, stickerView.RotationTransform.DOLocalRotate(new Vector3(0, 0, -90), restDuration).SetEase(ease));
      }
      return Q.Tween(sequence);
    }
    
    /// <summary>
    /// Moves pack out of visible area to new position. 
    /// We need it for merging objects before animation of pack's opening  
    /// <see cref="OutMarker"/>
    /// /// </summary>
    /// <param name="content"></param>
    /// <returns>animation in form of <see cref="Tween"/></returns>
    private IQueueable BuildOut(IContent content)
    {
      Transform marker = ui.OutMarker;
      float duration = ui.PacksOutDuration;
      Ease ease = ui.PacksOutEase;

      // The content's own out animation runs in parallel with the move, scale and rotation to
      // OutMarker's world pose, all lasting PacksOutDuration.
      return Q.Parallel(content.BuildContentOut(), Q.Tween(DOTween.Sequence()
        .Insert(0, content.Me.DOMove(marker.position, duration).SetEase(ease))
        .Insert(0, content.Me.DOScale(marker.localScale, duration).SetEase(ease))
        .Insert(0, content.Me.DORotate(marker.eulerAngles, duration).SetEase(ease))));
    }
   
    //-------------------------------------------

    private IQueueable buildDecor()
    {
      Decor decor = decorPool.Acquire();
      // Reset on every acquire, so a reused decor starts from zero world rotation.
      decor.transform.eulerAngles = Vector3.zero;
      return Q.Script(decor.Build(), Q.Delegation(() => decorPool.Release(decor)));
    }

    private IQueueable buildAnimations(List<IContent> cubeContent)
    {
      Parallel showSequences = new Parallel();
      for (int i = 0, listSize = cubeContent.Count; i < listSize; i++)
      {
        Transform showMarker = resolveShowMarker(i);
        Transform startMarker = resolveStartMarker(i);
        IContent content = cubeContent[i];
        // Every item is reset to its start-marker pose and unit scale here, since pooled views
        // keep the pose from their previous run.
        content.Position = startMarker.position;
        content.LocalRotation = startMarker.localEulerAngles;
        content.LocalScale = Vector3.one;

        // Item i waits TimeoutBetweenTweens times i, so with the 0.1 default three items start at
        // 0, 0.1 and 0.2 s.
        showSequences.Add(Q.Script(Q.Timeout(ui.TimeoutBetweenTweens * i), BuildShow(content, showMarker)));

        // Decor plays only with the first and third items, so a one-item run gets one burst and
        // three or more items get two.
        if (i == 0 || i == 2)
        {
          showSequences.Add(Q.Script(Q.Timeout(ui.TimeoutBetweenTweens * i), buildDecor()));
        }
      }
      Parallel outSequences = new Parallel();

      for (int i = 0, listSize = cubeContent.Count; i < listSize; i++)
      {
        // Items leave in reverse order: with three items, item 2 starts at 0, item 1 at 0.1 s and
        // item 0 at 0.2 s.
        IContent content = cubeContent[(cubeContent.Count - 1) - i];
        outSequences.Add(Q.Script(Q.Timeout(ui.TimeoutBetweenTweens * i), BuildOut(content)));

      }


      // These run one after another: the OutOfCubeTimeout wait, the whole show phase, then the
      // whole out phase.
      IQueueable[] animations = new IQueueable[] {
          Q.Timeout(ui.OutOfCubeTimeout),
          showSequences,
          outSequences
        };

      return Q.Script(animations);
    }

    //-------------------------------------------

    private List<IContent> packs(int amount)
    {
      List<IContent> cubeContent = new List<IContent>();
      for (int i = 0, listSize = amount; i < listSize; i++)
      {
        cubeContent.Add(packPool.Acquire());
      }
      return cubeContent;
    }

    private StickerEntry stickerEntry(long id)
    {
      StickerEntry entry = new StickerEntry();

      entry.Sticker = StickerRepo.Get(id);
      // A sticker counts as new when the album's sticker IDs don't contain its ID yet.
      entry.IsNew = !StackController.Info.Album.StickerIds.Contains(id);
      return entry;
    }

    private List<IContent> stickers(List<long> stickerIds)
    {
      List<IContent> stickers = new List<IContent>();
      List<StickerEntry> entries = stickerIds.ConvertAll(stickerEntry);
      entries.ForEach(delegate (StickerEntry e) {
        var view = stickerPool.Acquire();
        view.Fill(e, AssetManager);
        stickers.Add(view);
      });
      return stickers;
    }

    private Transform resolveShowMarker(int listIndex)
    {
      int listSize = ui.ShowMarkers.Length;
      // Markers repeat cyclically: with three markers, item 3 uses marker 0 and item 4 uses marker
      // 1. An empty array makes the modulo throw.
      return ui.ShowMarkers[listIndex % listSize];
    }
    private Transform resolveStartMarker(int listIndex)
    {
      int listSize = ui.StartMarkers.Length;
      return ui.StartMarkers[listIndex % listSize];
    }

    //-------------------------------------------
    // Pooling
    //-------------------------------------------
    
    private ContentView createPack()
    {
      GameObject packGo = ui.ContentHolder.AddChild(ui.PackPrefab);
      // The prefab gets a ContentView added at runtime, which is initialised before being returned
      // to the pool.
      ContentView content = packGo.AddComponent<ContentView>();
      content.Init();
      return content;
    }

    private void removePack(Component pack)
    {
      pack.gameObject.Destroy();
    }

    private StickerView createSticker()
    {
      GameObject stickerGo = ui.ContentHolder.AddChild(ui.StickerPrefab);
      StickerView content = stickerGo.AddComponent<StickerView>();
      content.Init();
      return content;
    }

    private void removeSticker(Component sticker)
    {
      sticker.gameObject.Destroy();
    }

    private Decor createDecor()
    {
      GameObject decorGo = ui.UnlockDecor.DecorHolder.AddChild(ui.UnlockDecor.DecorPrefab);
      // Unlike packs and stickers, the decor prefab must already carry its Decor component,
      // because it is only looked up here.
      return decorGo.GetComponent<Decor>();
    }

    private void removeDecor(Component decor)
    {
      decor.gameObject.Destroy();
    }

    //-------------------------------------------
    // Privates
    //-------------------------------------------
    private CubeContentMapping ui;
    private Pool<ContentView> packPool;
    private Pool<StickerView> stickerPool;
    private Pool<Decor> decorPool;
    
    private TransitionFactory transitionFactory;
  }

}
