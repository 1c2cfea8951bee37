/*
 * Builds localization keys from a scan mode's name. For example, ScanMode.LocalStickers gives
 * "scan.local_stickers.info" and "scan.local_stickers.btn_unlock".
 */
using Peldevio.I18n;
using Scanner.Models;

namespace Scanner.Localizers
{
	public class ScanLocalizer : IScanLocalizer
	{
		public ScanLocalizer ()
		{
		}

		[Inject]
		public IBabel Babel { get; set; }

		public string Info (ScanMode mode)
		{
			string key = "scan." + mode + ".info";
			return Babel.Get (key);
		}

		public string Unlock (ScanMode mode)
		{
			string key = "scan." + mode + ".btn_unlock";
			return Babel.Get (key);
		}
	}
}
