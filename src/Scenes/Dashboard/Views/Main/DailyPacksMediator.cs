/*
 * Links the daily packs view to two controllers. Prepare requests the daily pack status. Each time
 * the status signal fires or packs are received, the view is redrawn from both controllers'
 * current Info. The view's get-packs signal requests the daily packs.
 */
using Controllers;
using Controllers.Api;
using Peldevio;
using Peldevio.Api.Models;
using Peldevio.Api.Utils;
using Peldevio.Mediation;
using Peldevio.Prompts;
using Peldevio.Prompts.PromptControllers;
using Peldevio.Sections;
using Peldevio.Tasks;
using Peldevio.UI;
using Peldevio.Utilities;
using UiSignals;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes.Dashboard.Views.Main {
    public class DailyPacksMediator : SubSectionMediator {
        [Inject] public DailyPacksView view { get; set; }
        
        [Inject] public DailyPacksController DailyPacksController { get; set; }
        
        [Inject] public PackController PackController { get; set; }

        public override ISubSectionView SubSectionView => view;
        
        protected override void Init() {
            EarlyListeners
                .Register(DailyPacksController.DailyPacksStatusSignal, updateDailyPackStatus)
                .Register<long>(PackController.ReceivedPacksSignal, _ => updateDailyPackStatus());
            
            Listeners
                .Register(view.GetPacksSignal, getPacks);
        }

        protected override void Prepare() {
            DailyPacksController.GetDailyPackStatus();
        }
        
        private void updateDailyPackStatus() {
            // Reads stored Info rather than signal arguments, so the view shows whatever the
            // controllers last held.
            view.UpdateView(DailyPacksController.Info.new_packs_in_sec, DailyPacksController.Info.has_new_packs_waiting, PackController.Info.Amount);
        }
        
        private void getPacks() {
            DailyPacksController.GetReceiveDailyPacks();
        }
    }
}
