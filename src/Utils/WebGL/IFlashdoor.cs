/*
 * Navigation contract: To opens a named view, optionally with arguments and animating up by
 * default, with a string signal before and a plain signal after.
 */
using Peldevio.Collections;
using Peldevio.Signals;

namespace Utils.WebGL
{
	public interface IFlashdoor
	{
		Signal<string> BeforeSignal { get; }
		Signal AfterSignal { get; }

		void To (string viewName, string ani = "up");
		void To (string viewName, List<object> args, string ani = "up");
	}
}
