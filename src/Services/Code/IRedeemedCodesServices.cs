/*
 * Contract for recording codes and checking whether a code was recorded before.
 */
using Peldevio.Extensions;
using UnityEngine;

namespace Services.Code
{
	public interface IRedeemedCodesServices {
		bool AlreadyRedeemed(string Code);
		void AddRedeemedCode(string Code);
	}
}
