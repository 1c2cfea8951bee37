using Profile.Views.UpdateProfile.StringInput;

namespace Profile.Views.UpdateProfile.CountryInput
{
	/// <summary>
	/// The country field: the country's uid is typed like any other profile field.
	/// </summary>
	public class CountryInputView : StringInputView
	{
	}
}
