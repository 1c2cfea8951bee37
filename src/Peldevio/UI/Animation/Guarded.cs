/*
 * Wraps an IAnimation and forwards In or Out only when the direction switches. The last direction
 * is kept in a nullable flag that the bool and float overloads share.
 */
namespace Peldevio.UI.Animation
{
    /// <summary>
    /// Lets an animation play only when it changes state: a second In while in does nothing.
    /// </summary>
    public static class GuardedExtension
    {
        public static IAnimation Guarded(this IAnimation animation)
        {
            return new Guarded(animation);
        }
    }

    public sealed class Guarded : IAnimation
    {
        private readonly IAnimation animation;
        /// <summary>
        /// Null until the first call, so the first In or Out always passes. For example Out, Out,
        /// In plays Out, skips the second Out and plays In.
        /// </summary>
        private bool? isIn;

        public Guarded(IAnimation animation)
        {
            this.animation = animation;
        }

        public void In(bool immediate = false) { if (change(true)) animation.In(immediate); }
        public void In(float duration) { if (change(true)) animation.In(duration); }
        public void Out(bool immediate = false) { if (change(false)) animation.Out(immediate); }
        public void Out(float duration) { if (change(false)) animation.Out(duration); }

        private bool change(bool toIn)
        {
            if (isIn == toIn) return false;
            isIn = toIn;
            return true;
        }
    }
}
