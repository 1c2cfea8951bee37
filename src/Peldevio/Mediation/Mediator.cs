namespace Peldevio.Mediation
{
    /// <summary>
    /// Base mediator, attached to its view's object when the view wakes.
    /// </summary>
    public class Mediator : strange.extensions.mediation.impl.Mediator
    {
    }
}
