using Peldevio.Async;
using System.Collections;
using UnityEngine;

namespace Peldevio.Queues
{
	public class QAnimation : Base
	{
		private UnityEngine.Animation ani;
		private bool isFinished;
		public QAnimation(UnityEngine.Animation ani) : base(false) { this.ani = ani; }
		public void Abort () { ani.Stop(); onAnimationEnd(); }
		/// <summary>
		/// Completion is polled from a coroutine, because Animation has no end callback here.
		/// </summary>
		protected override void Execute() { isFinished = false; ani.Play(); CoroutineStarter.Instance.Add(waitForAnimation(ani)); }
		/// <summary>
		/// The do-while waits at least one frame, so isPlaying is not read on the same frame as
		/// Play.
		/// </summary>
		private IEnumerator waitForAnimation(UnityEngine.Animation ani) { do { yield return null; } while (ani.isPlaying); onAnimationEnd(); }
		/// <summary>
		/// Stops Finished from running twice when Abort and the polling coroutine both end the step.
		/// </summary>
		private void onAnimationEnd() { if (isFinished) { return; } isFinished = true; Finished(); }
	}
}
