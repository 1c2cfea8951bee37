/*
 * Queue step that defers building its real step: each Play calls the generator for a step and
 * plays it, passing the callback through.
 */
using System;

namespace Peldevio.Queues
{
	public sealed class Lazy : IQueueable
	{
		private Func<IQueueable> generator;
		public Lazy (Func<IQueueable> generator) { this.generator = generator; }
		public void Play (QueueCallback callback) { IQueueable queueable = generator(); queueable.Play(callback); }
		public void Play () { IQueueable queueable = generator(); queueable.Play(); }
	}
}
