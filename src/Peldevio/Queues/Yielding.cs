/*
 * Queue step that yields the given Unity yield instruction once, in a coroutine on the shared
 * CoroutineStarter, and then finishes.
 */
using Peldevio.Async;
using System.Collections;
using UnityEngine;

namespace Peldevio.Queues
{
	public class Yielding : Base
	{
		private YieldInstruction instruction;
		public Yielding(YieldInstruction instruction) : base(false) { this.instruction = instruction; }
		protected override void Execute() { CoroutineStarter.Instance.Add(yielding()); }
		private IEnumerator yielding() { yield return instruction; Finished(); }
	}
}
