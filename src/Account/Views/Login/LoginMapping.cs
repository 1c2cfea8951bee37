/*
 * References to the login dialog's canvas group, its close, login and password reset buttons, and
 * its two input fields.
 */
using Peldevio.Mediation;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Account.Views.Login
{
    public class LoginMapping : ViewMapping
    {
        public CanvasGroup Dialog;
        public Button CloseButton;

        public Button LoginButton;
        public Button PasswordResetButton;

        public TMP_InputField LoginInput;
        public TMP_InputField PasswordInput;
    }
}
