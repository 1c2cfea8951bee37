using Models.GroupSelector;
using Peldevio.Signals;
using Peldevio.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.VirtualAlbum
{
    /// <summary>
    /// The chapter picker: its button opens and closes the list of chapters, each entry named after
    /// its uid and showing how many stickers can be glued there; picking a selectable one closes the
    /// list and dispatches SelectionSignal with the uid.
    /// </summary>
    public class PeldevioGroupSelector : MonoBehaviour
    {
        private const string EntryPrefab = "Dashboard/VirtualAlbum/ChapterEntry";

        public Button ChaptersButton;
        public TMP_Text ChapterLabel;
        public GameObject Chapters;

        public readonly Signal<string> SelectionSignal = new Signal<string>();

        private GroupSelectorPayload payload;

        public void Init(GroupSelectorPayload payload)
        {
            this.payload = payload;
            Chapters.SetActive(false);
            UIHelper.DetectClick(ChaptersButton, toggle);
            setLabelAndIcon(payload.CurrentGroupUid);
        }

        /// <summary>
        /// Shows the chapter the album is turning to; the chapters have no icons of their own.
        /// </summary>
        public void setLabelAndIcon(string uid)
        {
            ChapterLabel.text = uid;
        }

        /// <summary>
        /// The entries are built on each opening, so their amounts are current.
        /// </summary>
        private void toggle()
        {
            Chapters.SetActive(!Chapters.activeSelf);
            ViewHelper.EmptyTransform(Chapters.transform);
            if (!Chapters.activeSelf) return;
            payload.GroupUids.ForEach(uid =>
            {
                var entry = ViewHelper.AddChild(Chapters, Instantiator.AsPrefab(EntryPrefab));
                entry.name = uid;
                entry.GetComponentInChildren<TMP_Text>().text = uid + " (" + payload.AmountCalculator.GetAmount(uid) + ")";
                var button = entry.GetComponent<Button>();
                button.interactable = payload.IsSelectable(uid);
                UIHelper.DetectClick(button, () =>
                {
                    Chapters.SetActive(false);
                    SelectionSignal.Dispatch(uid);
                });
            });
        }
    }
}
