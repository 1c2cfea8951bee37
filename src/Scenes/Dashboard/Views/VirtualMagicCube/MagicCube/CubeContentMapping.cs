/*
 * Inspector settings for the cube-content animation: prefabs and holders for pooled packs,
 * stickers and decor, marker transforms for the start, show and exit poses, and the timings and
 * eases that CubeContentView reads.
 */
using Peldevio.Mediation;
using Peldevio.Particles;
using Peldevio.UI;
using UnityEngine;
using DG.Tweening;

namespace Scenes.Dashboard.Views.VirtualMagicCube.MagicCube
{
  public sealed class CubeContentMapping : ViewMapping
  {
    // Content's instantiate prefabs
    [Reference(ReferenceType.Required)]
    public GameObject PackPrefab;
    [Reference(ReferenceType.Required)]
    public GameObject StickerPrefab;
    [Reference(ReferenceType.Required)]
    public GameObject ContentHolder;

    [Reference(ReferenceType.Required)]
    public DecorMapping UnlockDecor;
    

    [Header("___ Animation Markers ___")]
    [Reference(ReferenceType.Required)]
    public Transform[] StartMarkers;

    [Reference(ReferenceType.Required)]
    public Transform[] ShowMarkers;

    [Reference(ReferenceType.Required)]
    public Transform OutMarker;

    // packs show start timings
    public float OutOfCubeTimeout = 0.4f;
    public float CloseCubeTimeout = 0.25f;
    public float TimeoutBetweenTweens = 0.1f;

    public float OutOfCubeVerticalDuration = 1.2f;
    public float OutOfCubeHorizontalTime = 0.4f;
    public float OutOfCubeHorizontalDuration = 2.5f;

    public Ease OutOfCubeEase = Ease.InSine;

    // packs show end timings
    public float PacksOutDuration = 1.3f;
    public Ease PacksOutEase = Ease.InOutQuad;

    public Ease VerticalEase = Ease.OutQuad;
  }
}
