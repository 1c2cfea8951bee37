/*
 * Wraps a DOTween tween as a queue step. The tween is paused on construction and played in
 * Execute. Whichever comes first, tween completion or Abort, finishes the step, and isFinished
 * ignores the later one.
 */
using DG.Tweening;

namespace Peldevio.Queues
{
	public class DotTween : Base
	{
		private readonly Tween tween;
		private bool isFinished;
		public DotTween(Tween tween) : base(false) { this.tween = tween; this.tween.Pause(); }
		public void Complete() { if (!tween.IsComplete() && tween.IsPlaying()) { tween.Complete(); } }
		public void Abort() { tween.Kill(false); onTweenComplete(); }
		protected override void Execute() { isFinished = false; tween.OnComplete(onTweenComplete); tween.Play(); }
		private void onTweenComplete() { if (isFinished) { return; } isFinished = true; Finished(); }
	}
}
