/*
 * Plays all child steps at once and finishes when each one has reported done; an empty list
 * finishes immediately.
 */
using Peldevio.Collections;

namespace Peldevio.Queues
{
	public class Parallel : Base
	{
		private int countDownLatch;
		private List<IQueueable> list = new List<IQueueable>();

		public Parallel () : base(false) { }
		public Parallel(IQueueable q, params IQueueable[] args) : base(false) { list.Add(q); list.AddRange(args); }
		public Parallel(IQueueable[] args) : base(false) { list.AddRange(args); }

		public void Add(IQueueable q) { list.Add(q); }
		public void Prepend(IQueueable q) { list.Insert(0, q); }

		protected override void Execute()
		{
			if (list.Count == 0) { Finished(); return; }
			// Reset on each Execute so the step can be played again.
			countDownLatch = 0;
			for (int i = 0, c = list.Count; i < c; i++) { list[i].Play(Done); }
		}

		/// <summary>
		/// Example: with three children, Finished fires on the third Done call.
		/// </summary>
		private void Done() { countDownLatch++; if (countDownLatch == list.Count) { Finished(); } }
	}
}
