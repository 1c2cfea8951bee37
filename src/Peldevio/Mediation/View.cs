namespace Peldevio.Mediation
{
    /// <summary>
    /// Base view: injected and mediated when it wakes; remembers that it was destroyed.
    /// </summary>
    public class View : strange.extensions.mediation.impl.View
    {
        public bool IsDestroyed { get; private set; }

        protected override void OnDestroy()
        {
            IsDestroyed = true;
            base.OnDestroy();
        }
    }
}
