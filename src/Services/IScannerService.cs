/*
 * Scanner contract whose Init receives two string callbacks, with Scan taking a label and Cleanup
 * taking nothing.
 */
using System;

namespace Services
{
	public interface IScannerService
	{
		void Init (Action<string> OnMessage, Action<string> OnEvent);
		void Scan(string label);
		void Cleanup();
	}
}
