using Peldevio;
using Utils.Code;

namespace Services.Code
{
	/// <summary>
	/// Reads the code from the link the app was opened with; empty when there is none.
	/// </summary>
	public class OpenUrlCodeService : IOpenUrlCodeService
	{
		public string CurrentCode
		{
			get { return CodeNormalizer.GetCodeFromUrl(App.OpenUrl, string.Empty); }
		}
	}
}
