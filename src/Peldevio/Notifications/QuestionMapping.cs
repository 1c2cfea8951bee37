/*
 * Holds the question popup's scene references: its message label, both button captions and both
 * buttons.
 */
using TMPro;
using UnityEngine.UI;

namespace Peldevio.Notifications
{
    public class QuestionMapping : AbstractNotificationMapping
    {
        public TMP_Text MessageLabel = null;
        public TMP_Text YesLabel = null;
        public TMP_Text NoLabel = null;

        public Button YesButton = null;
        public Button NoButton = null;
    }
}
