using System;
using UnityEngine;

namespace Services.Code
{
	/// <summary>
	/// Keeps the redeemed codes in the player preferences, one per line.
	/// </summary>
	public class RedeemedCodesServices : IRedeemedCodesServices
	{
		private const string Key = "redeemed_codes";

		public bool AlreadyRedeemed(string code)
		{
			return Array.IndexOf(PlayerPrefs.GetString(Key).Split('\n'), code) >= 0;
		}

		public void AddRedeemedCode(string code)
		{
			PlayerPrefs.SetString(Key, PlayerPrefs.GetString(Key) + code + "\n");
		}
	}
}
