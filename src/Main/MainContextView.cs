using strange.extensions.context.impl;

namespace Main
{
    /// <summary>
    /// The app's root object: it starts the main context when it wakes.
    /// </summary>
    public class MainContextView : ContextView
    {
        private void Awake()
        {
            context = new MainContext(this);
        }
    }
}
