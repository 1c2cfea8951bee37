/*
 * Delegate for a hook step that receives a callback to invoke when it finishes.
 */
using System;

namespace Utils.Hooks
{
	public delegate void HookAction (Action onFinishCallback);
}
