/*
 * Shows the player's pack count on the dashboard as a stack of up to three pack views, a counter
 * label, a no-packs marker and one of three backgrounds picked by count. Init builds the three
 * stacked packs hidden and turns a click on the pack area into OpenPackSignal. UpdatePacks applies
 * a new count straight away. UpdatePacksAnimated spawns a temporary pack for each newly gained
 * pack at the start marker, plays the cube opening, cloud decors and the flight into the stack,
 * then rebuilds the stack and removes the temporary packs. lastAmountOfPacks links the two paths,
 * because the animated path only spawns packs above the count last stored.
 */
using DG.Tweening;

using Peldevio.Collections;
using Peldevio.Particles;
using Peldevio.Pooling;
using Peldevio.Queues;
using Peldevio.Signals;
using Peldevio.Sections;
using Peldevio.Strings;
using Peldevio.Types;
using Peldevio.UI;
using Peldevio.UI.Animation;

using Scenes.Dashboard.Views.Main.Packs;

using UnityEngine;
using Vuforia;

namespace Scenes.Dashboard.Views.Main
{

	public class PacksView : SubSectionView
	{
		// Constants

		private const int VisibleAmountOfPacks = 3;
		
		// Signals

		public readonly Signal OpenPackSignal = new Signal();
		
		// Internal

		private PacksMapping ui;

		private PackView pack1;
		private PackView pack2;

		private TransitionFactory transitionFactory;
		
		/// <summary>
		/// Written only by updateAmountOfPacks; UpdatePacksAnimated uses it as the first index to
		/// spawn, so Init resets it to zero.
		/// </summary>
		private int lastAmountOfPacks;
		
		private IAnimation noPacksAni;
		
		private IAnimation bgFor1OrLess;
		private IAnimation bgFor2;
		private IAnimation bgForMore;
		
		private IAnimation[] backgroundAnis;
		
		private PackView[] packs;
		private Pool<Decor> packOutDecorPool;
	

		// Initialisation

		public override void Init()
		{
			ui = GetComponent<PacksMapping>();
			
			ui.PackAmount.text = string.Empty;

			transitionFactory = new TransitionFactory(ui);
			
			lastAmountOfPacks = 0;
			
			noPacksAni = new Pop (ui.NoPackWrapper).Guarded();
			bgFor1OrLess = new Fade(ui.BackgroundFor1).Guarded();
			bgFor2 = new Fade(ui.BackgroundFor2).Guarded();
			bgForMore = new Fade(ui.BackgroundForMore).Guarded();
			
			// Exactly three stacked packs exist and each is sent Out at once, so the stack starts
			// hidden; counts above three still show only these three.
			packs = new PackView[VisibleAmountOfPacks];
			VisibleAmountOfPacks.Times(i => {
				var pack = buildPack(i);
				packs[i] = pack;
				transitionFactory.Out(pack, true).Play();
			});

	
			// Decors are created by buildPackOutDecor and destroyed by removePackOutDecor; each
			// animated pack acquires one and releases it when its build sequence ends.
			packOutDecorPool = new Pool<Decor>(buildPackOutDecor, removePackOutDecor, 1);
			
		    UIHelper.DetectClick(ui.PackArea, OpenPackSignal.Dispatch);
		}

		// Public

		public void UpdatePacks (int amountOfPacks)
		{
			updateAmountOfPacks(amountOfPacks);
			updateNoPacks(amountOfPacks);
			updateBackground(amountOfPacks);
			
			buildPackQueue(amountOfPacks, true, true).Play();
		}
		
		public void UpdatePacksAnimated (int amountOfPacks)
		{
			var tempPacks = new List<PackView>();
			// When amountOfPacks is not above lastAmountOfPacks the loop is empty and no temporary
			// packs or decors are made; going from 1 to 4 builds packs with indices 1, 2 and 3.
			for (var i = lastAmountOfPacks; i < amountOfPacks; i++)
			{
				var pack = buildPack(i);
				
				pack.Position = ui.StartMarker.position;
				pack.LocalScale = ui.StartMarker.localScale;
				pack.LocalRotation = ui.StartMarker.localEulerAngles;

				// buildPack parents the pack under PackArea, so it is moved to ShowHolder for the
				// show phase; toStackTransitions moves it back after intoStackHolderTimeout.
				pack.transform.SetParent(ui.ShowHolder);

				tempPacks.Add(pack);
			}
			
			var showTransitions = new Parallel();
			var packOutDecors = new Parallel();
			
			// Index i counts within the temporary list, so each pack's show and decor start
			// TimeoutBetweenTweens * i later and the packs come out one after another.
			for (var i = 0; i < tempPacks.Count; i++)
			{
				var pack = tempPacks[i];
				
				// Show Packs from Cube
				showTransitions.Add(Q.Script(Q.Timeout(ui.TimeoutBetweenTweens * i), transitionFactory.Show(pack, i)));

				// Pack Out Decors (Huge Clouds Explosion on Packs)
				var decor = packOutDecorPool.Acquire();
				decor.Reposition(ui.StartMarker, false);
				packOutDecors.Add(Q.Script(
					Q.Timeout(ui.TimeoutBetweenTweens * i),
					decor.Build(),
					Q.Delegation(() => packOutDecorPool.Release(decor))
				));
				
			}
			
			var toStackTransitions = new Parallel();
			tempPacks.ForEach((pack, i) => {
				toStackTransitions.Add(Q.Script(
					Q.Timeout(ui.TimeoutBetweenTweens * i),
					Q.Parallel(
						Q.Script(
							Q.Timeout(ui.intoStackHolderTimeout),
							Q.Delegation(() => pack.transform.SetParent(ui.PackArea.transform))
						),
						transitionFactory.TweenToStack(pack, i)
					)
				));
			});
			
			// The background and counter switch to the new count only after
			// updateStackBackgroundTimeout, while the packs are flying in, so lastAmountOfPacks
			// also changes only then.
			toStackTransitions.Add(Q.Script(
				Q.Timeout(ui.updateStackBackgroundTimeout),
				Q.Delegation(() =>
				{
					updateBackground(amountOfPacks);
					updateAmountOfPacks(amountOfPacks);
				})
			));

			
			// The marker updates at once. The sequence below closes the cube after
			// outOfCubeTimeout + CloseCubeTimeout + TimeoutBetweenTweens per temporary pack, so
			// more new packs keep it open longer. The stack is rebuilt only after every fly-in,
			// and the temporary packs are removed last.
			updateNoPacks(amountOfPacks);

			// BEGIN OF MASSIVELY ANNOYING TIMING SECTION
			Q.Parallel(
				
				// open cube
				ui.CubeView.BuildOpenCube(CubePacksOutLidOpen),
				
				// cube background
				ui.CubeBgPlayer.BuildPacksOutStart(),
				
				
				// packout vissisual
				Q.Script(
					Q.Timeout(ui.outOfCubeTimeout),
					packOutDecors
				),
				
				
				
				// Close cube
				Q.Script(
					Q.Timeout(ui.outOfCubeTimeout + ui.CloseCubeTimeout + ui.TimeoutBetweenTweens * tempPacks.Count),
					Q.Parallel(
						ui.CubeView.BuildCloseCube(CubePacksOutLidClose),
						ui.CubeBgPlayer.BuildPacksOutEnd()
					)
				),
				
				
				Q.Script(
					Q.Timeout(ui.outOfCubeTimeout),
					
					// show packed
					showTransitions,


					Q.Timeout(ui.ShowTime),
					
					// tween to packarea
					toStackTransitions,
				
					// rebuild packarea
					buildPackQueue(amountOfPacks, true, false),
					
					// remove temp packs
					Q.Delegation(() => tempPacks.ForEach(pack => pack.Remove()))
				)
			).Play();
			
		}
		
		
		// Segment Updates

		private void updateAmountOfPacks (int amountOfPacks)
		{
			// Stores the count for the next animated call as well as showing it.
			lastAmountOfPacks = amountOfPacks;
			ui.PackAmount.text = amountOfPacks.ToString();
		}

		private void updateNoPacks (int amountOfPacks)
		{
			// Only zero brings the marker in; any other value, including a negative one, sends it
			// out.
			if (amountOfPacks == 0)
			{
				noPacksAni.In(true);
			}
			else
			{
				noPacksAni.Out(true);
			}
		}

		private void updateBackground (int amountOfPacks)
		{
			// Zero and one share a background, and three or more (or a negative value) fall to the
			// default.
			switch (amountOfPacks)
			{
				case 0:
					bgFor1OrLess.In(false);
					bgFor2.Out(false);
					bgForMore.Out(false);
					break;
				
				case 1:
					bgFor1OrLess.In(false);
					bgFor2.Out(false);
					bgForMore.Out(false);
					break;
				
				case 2:
					bgFor1OrLess.Out(false);
					bgFor2.In(false);
					bgForMore.Out(false);
					break;
				
				default:
					bgFor1OrLess.Out(false);
					bgFor2.Out(false);
					bgForMore.In(false);
					break;
			}
		}
		
		// Queue Builder

		private IQueueable buildPackQueue (int amountOfPacks, bool immediateIn, bool immediateOut)
		{
			// Packs with an index below amountOfPacks go In and the rest go Out; with 2, indices 0
			// and 1 go In and index 2 goes Out. The two flags are passed to the In and Out
			// transitions.
			var q = new Parallel();
			
			packs.ForEach((pack, i) => {
				
				q.Add(
					i < amountOfPacks ?
						transitionFactory.In(pack, immediateIn) :
						transitionFactory.Out(pack, immediateOut)
				);
			});

			return q;
		}
		
		// Pack Instances
		
		private PackView buildPack (int index)
		{
			// Each call adds a fresh prefab instance under PackArea with a new PackView set up for
			// the given index.
			var instance = ViewHelper.AddChild(ui.PackArea, ui.PackPrefab);
			var pack = instance.AddComponent<PackView>();
			pack.Init(index);
			return pack;
		}


		// Decors
		
		private Decor buildPackOutDecor ()
		{
			var instance = ViewHelper.AddChild(ui.PackOutDecor.DecorHolder, ui.PackOutDecor.DecorPrefab);
			return instance.GetComponent<Decor>();
		}
		
		/// <summary>
		/// Pool removal callback that destroys the decor's whole GameObject.
		/// </summary>
		private void removePackOutDecor (Component decor)
		{
			ViewHelper.Destroy(decor.gameObject);
		}

		/// <summary>
		/// Names passed to the cube view when it builds the lid open and close sequences.
		/// </summary>
		private const string CubePacksOutLidOpen = "CubePacksOutLidOpen";
		private const string CubePacksOutLidClose = "CubePacksOutLidClose";

	}
}
