using Peldevio.Mediation;
using Profile.Views.UpdateProfile.ValidationError;
using TMPro;

namespace Profile.Views.UpdateProfile.StringInput
{
	/// <summary>
	/// Inspector references for one profile field: its input and its error bubble.
	/// </summary>
	public class StringInputMapping : ViewMapping
	{
		public TMP_InputField Input;
		public ValidationErrorMapping Error;
	}
}
