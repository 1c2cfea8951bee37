/*
 * Scene references for the password reset dialog, with its buttons and username and email input
 * fields.
 */
using Peldevio.Mediation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Account.Views.PasswordReset
{
	public sealed class PasswordResetMapping : ViewMapping
	{
		public CanvasGroup Dialog;
		public Button CloseButton;
		public Button PasswordResetButton;
		public TMP_InputField Username;
		public TMP_InputField Email;
	}
}
