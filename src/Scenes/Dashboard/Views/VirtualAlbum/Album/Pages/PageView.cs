using Models.VirtualAlbum;
using Peldevio.Collections;
using Peldevio.Mediation;
using Peldevio.UI;
using Scenes.Dashboard.Views.VirtualAlbum.Album.Pages.Slots;
using Services;
using UnityEngine;

namespace Scenes.Dashboard.Views.VirtualAlbum.Album.Pages
{
    /// <summary>
    /// A page of a sticker group: a slot, named after the sticker's number, for each of the group's
    /// stickers that falls on it.
    /// </summary>
    public class PageView : View, IPageView
    {
        private const string SlotPrefab = "Dashboard/VirtualAlbum/Slot";

        [Inject]
        public IStickerRepository StickerRepository { get; set; }

        public virtual void Init(Page page, bool isGhost, GlueInDecorPool glueInDecorPool, ChallengeCheckDecorPool challengeCheckDecorPool)
        {
            // Pages such as the covers belong to no group of the sticker config.
            var group = StickerRepository.GetGroup(page.GroupUid);
            if (group == null) return;
            shareOf(page, group.Stickers).ForEach(sticker =>
            {
                // A sticker without a slot restriction takes the place of its index in the group.
                var index = sticker.has_slot_in_pos_restriction ? sticker.pos_slot.Value : sticker.index_in_group;
                var number = sticker.info.number_in_album;
                addSlot<SlotView>(number).Init(new Slot(sticker.group_uid, sticker.pos, index), number, isGhost, glueInDecorPool, challengeCheckDecorPool);
            });
        }

        /// <summary>
        /// The items that fall on the page when they are shared out in order over the pages of its
        /// mapping entry: four stickers over RUS_a and RUS_b give RUS_a the first two.
        /// </summary>
        protected List<T> shareOf<T>(Page page, List<T> items)
        {
            var pages = AppConfig.VirtualAlbum.Album.Mapping.Find(entry => entry.PagesPrefabs.Contains(page.PrefabName)).PagesPrefabs;
            var index = pages.IndexOf(page.PrefabName);
            return items.FindAll(item => items.IndexOf(item) * pages.Count / items.Count == index);
        }

        protected T addSlot<T>(string name) where T : Component
        {
            var slot = ViewHelper.AddChild(gameObject, Instantiator.AsPrefab(SlotPrefab));
            slot.name = name;
            return slot.AddComponent<T>();
        }
    }
}
