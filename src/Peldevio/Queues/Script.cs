using Peldevio.Collections;

namespace Peldevio.Queues
{
	/// <summary>
	/// Plays its children one after another and finishes after the last one.
	/// </summary>
	public class Script : Base
	{
		private List<IQueueable> list = new List<IQueueable>();

		public Script(params IQueueable[] args) : base(false) { list.AddRange(args); }

		public void Add(IQueueable q) { list.Add(q); }
		public void Prepend(IQueueable q) { list.Insert(0, q); }

		protected override void Execute() { next(0); }

		private void next(int index)
		{
			if (index >= list.Count) { Finished(); return; }
			list[index].Play(() => next(index + 1));
		}
	}
}
