/*
 * Base for list item views: Fill shows a model at an index, and Clear empties it.
 */
namespace Peldevio.UI.ListView 
{
    using Peldevio.Mediation;
    using Utils.Models;


    public abstract class RectTransformItemView<T> : View where T : class, IIdentificable
    {
        public abstract void Fill(T model, int index);

        public abstract void Clear();

    }
}
