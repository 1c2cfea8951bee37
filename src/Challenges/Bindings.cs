/*
 * Registers the Challenges module with the Strange IoC binders. It maps the "Challenges" section
 * to its section path and ChallengeView, binds the controllers, translator, signals and localizer
 * as singletons, and pairs each challenge view with its mediator. It also makes ChallengeEntry the
 * IEntry and attaches BootCommand and MockCommand to the context START event.
 */
using Challenges.Commands;
using Challenges.Controllers;
using Challenges.Localizers;
using Challenges.Services;
using Challenges.Views.Challenge;
using Challenges.Views.Challenge.Status;
using Challenges.Views.Main;
using Peldevio.Sections;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace Challenges
{
    public static class Bindings
    {
        public static void Perform(IInjectionBinder injectionBinder, IMediationBinder mediationBinder,
            ICommandBinder commandBinder)
        {
            // ISwitcher must already be bound in this injector, because it is resolved here before
            // anything else is registered.
            var switcher = injectionBinder.GetInstance<ISwitcher>();
            switcher.Map("Challenges", "Challenges/Sections/Section - Challenges", typeof(ChallengeView));
            // ToSingleton makes the binder hand out one shared instance for each bound type.
            injectionBinder.Bind<IChallengeController>().To<ChallengeController>().ToSingleton();
            injectionBinder.Bind<IChallengeSummaryController>().To<ChallengeSummaryController>().ToSingleton();
            injectionBinder.Bind<IVirtualAlbumChallengeController>().To<VirtualAlbumChallengeController>().ToSingleton();
            injectionBinder.Bind<IStickerChallengeController>().To<StickerChallengeController>().ToSingleton();
            injectionBinder.Bind<IAchievementChallengeController>().To<AchievementChallengeController>().ToSingleton();
            injectionBinder.Bind<ChallengeTaskTranslator>().To<ChallengeTaskTranslator>().ToSingleton();
            injectionBinder.Bind<ChallengeSignals>().To<ChallengeSignals>().ToSingleton();

            injectionBinder.Bind<IChallengeInfoLocalizer>().To<ChallengeInfoLocalizer>().ToSingleton();

            // Each view type gets its mediator, which the mediation binder attaches when an
            // instance of that view appears.
            mediationBinder.Bind<ChallengeView>().To<ChallengeMediator>();
            mediationBinder.Bind<CountdownView>().To<CountdownMediator>();
            mediationBinder.Bind<DescriptionView>().To<DescriptionMediator>();
            mediationBinder.Bind<RulesView>().To<RulesMediator>();
            mediationBinder.Bind<PrizeView>().To<PrizeMediator>();
            mediationBinder.Bind<StatusView>().To<StatusMediator>();
            mediationBinder.Bind<HintView>().To<HintMediator>();
            mediationBinder.Bind<ActiveStateView>().To<ActiveStateMediator>();
            mediationBinder.Bind<FinishedStateView>().To<FinishedStateMediator>();
            mediationBinder.Bind<OverStateView>().To<OverStateMediator>();
            mediationBinder.Bind<ReadyStateView>().To<ReadyStateMediator>();
            mediationBinder.Bind<BubbleView>().To<BubbleMediator>();

            // ChallengeEntry's injected properties are resolved from the bindings above.
            injectionBinder.Bind<IEntry>().To<ChallengeEntry>().ToSingleton();

            commandBinder.GetBinding(ContextEvent.START).To<BootCommand>().To<MockCommand>();
        }
    }
}
