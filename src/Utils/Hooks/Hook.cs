using System;
using System.Collections.Generic;

namespace Utils.Hooks
{
	/// <summary>
	/// Runs its actions one after another, each when the one before has finished.
	/// </summary>
	public class Hook : IHook
	{
		private readonly List<HookAction> actions = new List<HookAction> ();

		public void Add (HookAction action)
		{
			actions.Add (action);
		}

		public void Prepend (HookAction action)
		{
			actions.Insert (0, action);
		}

		public void Run (Action onFinishCallback)
		{
			run (actions.ToArray (), 0, onFinishCallback);
		}

		private static void run (HookAction[] all, int index, Action done)
		{
			if (index == all.Length)
			{
				done ();
				return;
			}
			all [index] (() => run (all, index + 1, done));
		}
	}
}
