/*
 * Supplies the steps the Switcher queues. Prepare creates the view on first use under the object
 * tagged Sections and passes the data to its mediator. In activates the mediator and then fades
 * in; Out fades out and then deactivates. The view field stays set while a permanent section is
 * hidden, so the next Prepare reuses that instance instead of instantiating the prefab again.
 */
using System;
using Peldevio.Queues;
using Peldevio.UI;
using UnityEngine;

namespace Peldevio.Sections
{
    /// <summary>
    /// A section built from a Resources prefab with its view class added. The instance lives from
    /// Prepare until Out, or stays hidden between visits when its mediator is permanent.
    /// </summary>
    public sealed class ViewBasedSection : ISection
    {
        private const string HolderTag = "Sections";

        private readonly string prefabName;
        private readonly Type viewClass;
        private SectionView view;

        public ViewBasedSection(string prefabName, Type viewClass)
        {
            this.prefabName = prefabName;
            this.viewClass = viewClass;
        }

        private SectionMediator Mediator
        {
            get { return view.GetComponent<SectionMediator>(); }
        }

        public IQueueable Prepare(string name, object data)
        {
            return Q.Delegation(() =>
            {
                if (view == null)
                {
                    var instance = ViewHelper.AddChild(GameObject.FindWithTag(HolderTag), Instantiator.AsPrefab(prefabName));
                    // Uses the prefab's own viewClass component if it has one, else adds it;
                    // viewClass must derive from SectionView for the cast.
                    view = (SectionView)(instance.GetComponent(viewClass) ?? instance.AddComponent(viewClass));
                }
                view.gameObject.SetActive(true);
                Mediator.OnPrepare(data);
            });
        }

        public IQueueable In()
        {
            // view is read inside lambdas because Switcher builds this script before its queued
            // Prepare step has created the view.
            return Q.Script(Q.Delegation(() => Mediator.OnActivate()), Q.Lazy(() => view.FadeIn()));
        }

        public IQueueable Out()
        {
            return Q.Script(Q.Lazy(() => view.FadeOut()), Q.Delegation(leave));
        }

        private void leave()
        {
            var mediator = Mediator;
            mediator.OnDeactivate();
            if (mediator.Permanent)
            {
                view.gameObject.SetActive(false);
                return;
            }
            mediator.OnCleanup();
            view.Destroy();
            view = null;
        }
    }
}
