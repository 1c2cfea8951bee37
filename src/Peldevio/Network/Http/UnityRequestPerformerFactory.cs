/*
 * Factory that gives out a new UnityRequestPerformer on every Build call, so performers share no
 * state through it.
 */
namespace Peldevio.Network.Http
{
	public sealed class UnityRequestPerformerFactory : IRequestPerformerFactory
	{
		public UnityRequestPerformerFactory() { }

		public IRequestPerformer Build()
		{
			return new UnityRequestPerformer();
		}
	}
}
