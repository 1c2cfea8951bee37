using Peldevio.Mediation;
using UnityEngine;

namespace Peldevio.Suspending
{
  /// <summary>
  /// The block overlay; Kringler is the spinner shown after a while.
  /// </summary>
  public class BlockPopupMapping : ViewMapping
  {
    public GameObject Kringler;
  }
}
