/*
 * Queue step that runs its delegate synchronously, if one was given, then finishes at once.
 */
namespace Peldevio.Queues
{
	public class Delegation : Base
	{
		private QueueableDelegate what;
		public Delegation(QueueableDelegate what) : base(false) { this.what = what; }
		protected override void Execute() { if (what != null) { what(); } Finished(); }
	}
}
