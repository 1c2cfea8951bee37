/*
 * Reports each 2D trigger entry on this object as a signal carrying the other collider's
 * GameObject.
 */
using Peldevio.Signals;
using UnityEngine;

namespace Scenes.Dashboard.Views.UnlockSelect.Slider {

    [RequireComponent(typeof(BoxCollider2D))]
    public class CollisionDispatcher : MonoBehaviour {
        
        public Signal<GameObject> CollisionSignal = new Signal<GameObject>();
        
        private void OnTriggerEnter2D(Collider2D collision) {
            CollisionSignal.Dispatch(collision.gameObject);
        }
    }

}
