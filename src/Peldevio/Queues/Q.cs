/*
 * Gives one-call factories for the queue step types, so a composition such as
 * Q.Script(Q.Delegation(a), Q.Lazy(b)) reads as one nested expression. Each method only forwards
 * its arguments to the matching constructor.
 */
using System;
using DG.Tweening;

namespace Peldevio.Queues
{
	/// <summary>
	/// Short factory for the queue steps.
	/// </summary>
	public static class Q
	{
		public static Script Script(params IQueueable[] steps) { return new Script(steps); }
		public static Parallel Parallel(params IQueueable[] steps) { return new Parallel(steps); }
		public static Delegation Delegation(QueueableDelegate what) { return new Delegation(what); }
		public static Timeout Timeout(float seconds) { return new Timeout(seconds); }
		public static DotTween Tween(Tween tween) { return new DotTween(tween); }
		public static Lazy Lazy(Func<IQueueable> builder) { return new Lazy(builder); }
		public static Base Base(bool directFinishOnPlay) { return new Base(directFinishOnPlay); }
	}
}
