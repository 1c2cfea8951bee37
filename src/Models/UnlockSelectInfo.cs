/*
 * Turns configuration into the list of unlock options a selection screen offers. The constructor
 * is private, so instances come only from the two factories: one reads boot feature flags, the
 * other reads the game's scan contexts. Each factory adds options in a fixed order.
 */
using Peldevio.Collections;
using Models.Boot;
using Models.GameConfigs;

namespace Models {
	public sealed class UnlockSelectInfo
	{
		public enum Option {
			EnterCode,
			QrCode,
			LocalStickers,
			CokeCans,
			CokeProducts,
			EldalixCovers,
			EnterCodeHintForiOS
		}

		private UnlockSelectInfo(List<Option> availableOptions)
		{
			this.AvailableOptions = availableOptions;
		}

		public List<Option> AvailableOptions { get; private set; }

		/// <summary>
		/// Flags are checked in a fixed order, so a config with every flag on gives [EnterCode,
		/// QrCode, EnterCodeHintForiOS].
		/// </summary>
		public static UnlockSelectInfo ForEnterCode(Config bootConfig, GameConfig gameConfig)
		{
			List<Option> availableOptions = new List<Option>();
			if (bootConfig.features.enter_code) {
				availableOptions.Add (Option.EnterCode);
			}
			if (bootConfig.features.qr_code) {
				availableOptions.Add (Option.QrCode);
			}
			if ( bootConfig.features.enter_code_hint)
			{
				availableOptions.Add (Option.EnterCodeHintForiOS);
			}
			return new UnlockSelectInfo (availableOptions);
		}

		/// <summary>
		/// Each recognised scan-context string adds one option. Unrecognised strings are ignored,
		/// and output order follows the checks below, not the order in scan_contexts.
		/// </summary>
		public static UnlockSelectInfo ForScanContent(Config bootConfig, GameConfig gameConfig)
		{
			List<Option> availableOptions = new List<Option>();
			if (gameConfig.scan_contexts.Contains ("local_stickers")) {
				availableOptions.Add (Option.LocalStickers);
			}
			if (gameConfig.scan_contexts.Contains ("coke_cans")) {
				availableOptions.Add (Option.CokeCans);
			}
			if (gameConfig.scan_contexts.Contains ("coke_products")) {
				availableOptions.Add (Option.CokeProducts);
			}
			if (gameConfig.scan_contexts.Contains ("eldalix_covers")) {
				availableOptions.Add (Option.EldalixCovers);
			}
			return new UnlockSelectInfo (availableOptions);
		}

		/// <summary>
		/// True when no flag or context matched, for example when every feature flag is off.
		/// </summary>
		public bool IsEmpty {
			get { return  AvailableOptions.IsEmpty; }
		}
	}
}
