/*
 * Base queue step. Play stores the completion callback and then runs Execute. Subclasses call
 * Finished when their work ends, and Finished invokes the stored callback if there is one.
 */
namespace Peldevio.Queues
{
	public class Base : IQueueable
	{
		public Base(bool directFinishOnPlay = false) { DirectFinishOnPlay = directFinishOnPlay; }
		public QueueCallback Callback { get; private set; }
		public bool DirectFinishOnPlay { get; protected set; }
		public virtual void Play(QueueCallback callback)
		{
			Callback = callback;
			Execute();
		}
		public virtual void Play() { Play(null); }
		public void Finished() { if (Callback != null) { Callback(); } }
		/// <summary>
		/// Finishes at once only when built with directFinishOnPlay; otherwise a subclass has to
		/// call Finished.
		/// </summary>
		protected virtual void Execute() { if (DirectFinishOnPlay) { Finished(); } }
	}
}
