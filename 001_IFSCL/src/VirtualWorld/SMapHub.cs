/*
 * Places a sea-map marker for one hub at the hub's map coordinates and shows it only if the hub's
 * location is discovered. A skid arriving or departing plays the route feedback animation, and
 * arrival also calls Discover on the hub. OnDiscovered reveals a hidden marker and notifies the
 * sea map program.
 */
using System;
using IFSCL;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld {
	public class SMapHub : SMapElement {

		public SupercalculateurHub sh;

		public GameObject routeFeedback;
		public Animator routeAnimator;

		public TMPro.TMP_Text TxtId;
		

		public void Setup(SupercalculateurHub _sh){
			sh = _sh;
			nom = "hub_" + sh.identifier.ToString();
			name = "rk_mapHub_" + nom;
			this.transform.localPosition = sh.coordinatesRmap;
			routeFeedback.SetActive(false);
			gameObject.SetActive(_sh.locationDiscovered);
		}

		public void OnSkidArrivesToHub(){
			routeAnimator.Play("sMapHub_RouteFbUse");
			sh.Discover();
		}

		public void OnSkidDepartsFromHub(){
			routeAnimator.Play("sMapHub_RouteFbUse");
		}

		#region HIGHLIGHT ROUTE
		
		public void HighlightRoute(){
			routeFeedback.SetActive(false);
			// Switching the object off and on restarts it even when it is already shown, before
			// the appear animation plays.
			routeFeedback.SetActive(true);
			routeAnimator.Play("sMapHub_RouteFbAppear");
			// Strips the prefix so the label shows only the identifier, e.g. "hub_3" becomes "3".
			string nom_cleaned = nom.Replace("hub_","");
			TxtId.text = nom_cleaned;
		}

		public void UnHighlightRoute(bool direct){
			// Without direct, a visible route fades out by animation; with direct, it is hidden at
			// once with no animation.
			if(routeFeedback.activeSelf && !direct){
				routeAnimator.Play("sMapHub_RouteFbDisappear");
			}
			if(direct){
				routeFeedback.SetActive(false);
			}
		}

		#endregion #####################################################


		public override void Init(){
			base.Init();
		}

		public override void OnDiscovered(bool silent = false){
			// Skipping already active markers means the sea map is notified only on the first
			// reveal.
			if(!gameObject.activeSelf){
				gameObject.SetActive(true);
				IFSCL.Programs.PrgSeaMap seaMap = ProgramsF.GetA_SC<IFSCL.Programs.PrgSeaMap>();
				seaMap.OnHubDiscovered(silent);
			}
		}
	}
}
