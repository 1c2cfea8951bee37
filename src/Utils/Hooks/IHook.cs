/*
 * Hook contract: actions are added or prepended, and Run takes a finish callback.
 */
using System;

namespace Utils.Hooks
{
	public interface IHook
	{
		void Add (HookAction action);
		void Run (Action onFinishCallback);
		void Prepend (HookAction action);
	}
}
