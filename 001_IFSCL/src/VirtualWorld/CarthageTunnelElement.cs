/*
 * Tunnel elements register themselves in a shared static list during Init, and
 * InitOnceComponentsCreated later walks that list to give each tunnel a translated name and a
 * linked sector based on its element type. Open and Close switch openCloseStatus and run
 * two-second material tweens: opening fades the blocking mesh out and tints the path mesh in,
 * while closing does the reverse and restores particle emission. Closing also devirtualizes guides
 * that are inside this tunnel or entering one. Raz_FromRestart empties the list so that the next
 * Init calls rebuild it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

namespace IFSCL.VirtualWorld {
	public class CarthageTunnelElement : CarthageElement {
		/// <summary>
		/// Shared by every tunnel and searched linearly by GetTunnelFromSector, so only the first
		/// tunnel found for a sector is ever returned.
		/// </summary>
		public static List<CarthageTunnelElement> listeTunnels = new List<CarthageTunnelElement>();

		[ PropertyOrder(0)] [ TabGroup("_elementR0", null, false, 0) ] public GameObject      mesh;
		[ PropertyOrder(0)] [ TabGroup("_elementR0", null, false, 0) ] public GameObject      meshPath;
		[ PropertyOrder(0)] [ TabGroup("_elementR0", null, false, 0) ] public ParticleSystem  particles;
		[ PropertyOrder(1)] [ TabGroup("_elementR0", null, false, 0) ] public ParticleSystem  particlesDestroy;
		[ PropertyOrder(4)] [ TabGroup("_elementR0", null, false, 0) ] public Territoire      relatedSector;
		[ PropertyOrder(5)] [ TabGroup("_elementR0", null, false, 0) ] public Transform       exit;
		[ PropertyOrder(6)] [ TabGroup("_elementR0", null, false, 0) ] public Transform       exitEnd;

		public OpenCloseStatus openCloseStatus = OpenCloseStatus.Closed;

		public override void Raz()
		{
			base.Raz();

			Close();
		}

		public static void Raz_FromRestart()
		{
			listeTunnels.Clear();
		}

		public static void InitOnceComponentsCreated()
		{
			// Because openCloseStatus starts as Closed, the Close call inside InitPlus returns at
			// once unless the tunnel was opened earlier.
			foreach (var __iterateVarTunnel in listeTunnels) __iterateVarTunnel.InitPlus();
		}

		public static CarthageTunnelElement GetTunnelFromSector(Territoire _sector)
		{
			foreach (var __iterateVarTunnel in listeTunnels) if (__iterateVarTunnel.relatedSector == _sector) return __iterateVarTunnel;
			// Logs an error and returns null when nothing matches, for example when InitPlus has
			// not yet set relatedSector.
			Debug.LogError("tunnel hasn't been found");
			return null;
		}

		public override void Init()
		{
			base.Init();

			// The Contains check keeps a repeated Init from adding the same tunnel twice.
			if ( !listeTunnels.Contains( this ) )
				listeTunnels.Add( this );

			meshPath.GetComponent<Renderer>().material.SetFloat("Tint_Color", 0);
			meshPath.SetActive(false);
			particlesDestroy.gameObject.SetActive(false);
			mesh.GetComponent<Renderer>().material.SetFloat("_Interpolation", 1);
			mesh.SetActive(true);
		}

		private void InitPlus()
		{
			Close();

			// Any element type other than these four leaves nomTraduit and relatedSector
			// unchanged.
			switch (elementType)
			{
			case ElementTypes.TunnelMountain:
				nomTraduit = MSG.GetWord("tunnelSector") + " - " + MSG.GetName("mountain");
				relatedSector = VarG.montagne;
				break;
			case ElementTypes.TunnelForest:
				nomTraduit = MSG.GetWord("tunnelSector") + " - " + MSG.GetName("forest");
				relatedSector = VarG.foret;
				break;
			case ElementTypes.TunnelDesert:
				nomTraduit = MSG.GetWord("tunnelSector") + " - " + MSG.GetName("desert");
				relatedSector = VarG.desert;
				break;
			case ElementTypes.TunnelIce:
				nomTraduit = MSG.GetWord("tunnelSector") + " - " + MSG.GetName("ice");
				relatedSector = VarG.banquise;
				break;
			}
		}

		private void dow()
		{
			meshPath.SetActive(false);
		}

		public void Open(bool andDestroy = false)
		{
			// Does nothing during a restart or when the tunnel is already open; this file never
			// sets the Opening or Closing statuses.
			if (RAZ.restarting || openCloseStatus == OpenCloseStatus.Open)
				return;

			openCloseStatus = OpenCloseStatus.Open;

			var particlesMain = particles.emission;
			particlesMain.rateOverTimeMultiplier = 0;

			// DOKill stops any running tween on both materials so an earlier open or close cannot
			// keep animating against this one.
			if (mesh && meshPath) {
				mesh.GetComponent<Renderer>().material.DOKill();
				meshPath.GetComponent<Renderer>().material.DOKill();
				mesh.GetComponent<Renderer>().material.DOFloat(0, "_Interpolation", 2 ).OnComplete(() => { mesh.SetActive(false); });
				meshPath.SetActive(true);
				meshPath.GetComponent<Renderer>().material.DOFloat(1, "Tint_Color", 2);
			}

			if (particlesDestroy)
				particlesDestroy.gameObject.SetActive(andDestroy);
		}

		public void Close()
		{
			if (RAZ.restarting || openCloseStatus == OpenCloseStatus.Closed)
				return;

			// While Carthage is being destroyed, closing is refused and the status is forced to
			// Open, so tunnels stay open.
			if ( VarG.carthage.GetStatus() == VirtualBuildStatus.inDestruction ) {
				openCloseStatus = OpenCloseStatus.Open;
				return;
			}

			openCloseStatus = OpenCloseStatus.Closed;

			if (particlesDestroy)
				particlesDestroy.gameObject.SetActive(false);

			var particlesMain = particles.emission;
			particlesMain.rateOverTimeMultiplier = 70;

			if (mesh && meshPath) {
				mesh.GetComponent<Renderer>().material.DOKill();
				meshPath.GetComponent<Renderer>().material.DOKill();
				// Once the tint reaches 0, dow hides the path mesh.
				meshPath.GetComponent<Renderer>().material.DOFloat(0, "Tint_Color", 2 ).OnComplete(dow);
				mesh.SetActive(true);
				mesh.GetComponent<Renderer>().material.DOFloat(1, "_Interpolation", 2 );
			}

			Debug.Log(("devirt on closeTunnel STARTED: "+DateTime.Now.Second + "s " + DateTime.Now.Millisecond+"ms"));
			// Iterating from the end keeps the index valid if a devirtualization removes the guide
			// from LyokoGuide.liste.
			for (int i = LyokoGuide.liste.Count - 1; i >= 0; i--)
			{
				if ( LyokoGuide.liste[i] != null && LyokoGuide.liste[i].status != VirtualBuildStatus.inDestruction )
				{
					if(LyokoGuide.liste[i].carthageProfile.insideTunnel == this || LyokoGuide.liste[i].lgTransition == LgTransitions.enterTunnel)
					{
						// Seav guides, and guides currently riding a Seav vehicle, are left alone.
						if(LyokoGuide.liste[i].lgType != LgTypes.Seav)
						{
							Debug.Log(("devirt on closeTunnel GUIDECheck "+LyokoGuide.liste[i].nom + VarG.twoPoints+DateTime.Now.Second + "s " + DateTime.Now.Millisecond+"ms"));
							if ( LyokoGuide.liste[i].vehicleProfile.current == null || (LyokoGuide.liste[i].vehicleProfile.current != null && LyokoGuide.liste[i].vehicleProfile.current.lgType != LgTypes.Seav))
							{
								LyokoGuide.liste[i].transform.DOKill();

								// Lyoko warriors take the tunnel pre-devirtualization path; every
								// other guide is devirtualized with the KILL origin.
								if ( LyokoGuerrier.IsLyokoGuerrier(LyokoGuide.liste[i].nom) )
									LyokoGuide.liste[i].PreLW_Devirt(PreLw_DevirtType.tunnel);
								else
									LyokoGuide.liste[i].Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
							}
						}
					}
				}
			}
			Debug.Log("devirt on closeTunnel ENDED: " + DateTime.Now.Second + "s " + DateTime.Now.Millisecond+"ms");
		}

		public bool IsClosed(bool andOrClosing, bool andOrOpening = false)
		{
			// Closed always counts as closed; for example, IsClosed(true) is also true while
			// Closing but false while Opening or Open.
			if (openCloseStatus == OpenCloseStatus.Closed)
				return true;

			if (andOrOpening && (openCloseStatus == OpenCloseStatus.Opening))
				return true;

			if (andOrClosing && (openCloseStatus == OpenCloseStatus.Closing))
				return true;

			return false;
		}
	}
}
