/*
 * Public references to the error bubble and its label, read by ValidationErrorView.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;

namespace Profile.Views.UpdateProfile.ValidationError
{
	public class ValidationErrorMapping : ViewMapping
	{
		public CanvasGroup ErrorBubble;
		public TMP_Text Label;

		public ValidationErrorMapping ()
		{
		}
	}
}
