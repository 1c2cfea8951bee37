/*
 * Queue step that finishes after the given number of seconds. The wait runs in a coroutine on the
 * shared CoroutineStarter and is measured in scaled game time by WaitForSeconds.
 */
using Peldevio.Async;
using System.Collections;
using UnityEngine;

namespace Peldevio.Queues
{
	public sealed class Timeout : Base
	{
		private float seconds;
		public Timeout(float seconds) : base(false) { this.seconds = seconds; }
		protected override void Execute() { CoroutineStarter.Instance.Add(yielding()); }
		private IEnumerator yielding() { yield return new WaitForSeconds(seconds); Finished(); }
	}
}
