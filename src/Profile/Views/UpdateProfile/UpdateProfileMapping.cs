using Peldevio.Mediation;
using UnityEngine;
using UnityEngine.UI;

namespace Profile.Views.UpdateProfile
{
	/// <summary>
	/// Inspector references for the profile-completion dialog; each field is a child of FormFields.
	/// </summary>
	public class UpdateProfileMapping : ViewMapping
	{
		public ViewMapping Username;
		public ViewMapping Email;
		public ViewMapping Country;

		public Button SubmitButton;
		public Button CloseButton;

		public RectTransform FormDialog;
		public float FormDialogBaseHeight;
		public VerticalLayoutGroup FormFields;

		public CanvasGroup Dialog;
	}
}
