/*
 * Each spawn point adds itself to a shared static list on Awake, where Get finds it by location or
 * UUID, and Start calls Call when callOnStart is set. Call enables the desk camera, passes this
 * point to LaptopDynamic, disables the trigger zone, marks the desk as closest if the player is at
 * this location, clicks the linked chair when manual, then rechecks camera visibility.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;
using DG.Tweening;

namespace IFSCL {
    public class LaptopSpawnPos : MonoBehaviour

    {
        public LocationProperty loc;

        public bool callOnStart = true;
        public GameObject triggerZone;

        public bool hideChair;

        public bool overrideChairWithUse = false;
        // A spot on the floor: the player sits cross-legged and uses the floor fps position (read by RealPlayer (helper realworld3)).
        public bool onFloor;

        public string UUID = "";

        public static List<LaptopSpawnPos> liste = new List<LaptopSpawnPos> ();
		public GameObject leavePos;

		/// <summary>
		/// Linear search that returns the first match or null, so a later point with the same loc
		/// is never returned.
		/// </summary>
		public static LaptopSpawnPos Get (LocationProperty _loc) {

			foreach (LaptopSpawnPos l in liste) {

				if (l.loc == _loc) {

					return l;

				}

			}



			return null;

		}

		public static LaptopSpawnPos Get (string _uuid) {

			foreach (LaptopSpawnPos l in liste) {

				if (l.UUID == _uuid) {

					return l;

				}

			}



			return null;

		}

		/// <summary>
		/// The static list outlives scene reloads, so clearing it stops points from an earlier run
		/// from being matched first.
		/// </summary>
		public static void RAZ_FromRestart () {

			liste.Clear ();

		}

		void Awake () {

			liste.Add (this);

		}

		void Start () {
			if (callOnStart) {

				Call (false, false);

			}
		}

		public void CallAuto () {

			Call (false, false);

		}

		public void Call (bool manually, bool asOpened) {
			PupitreLp.instance.EnableCam (true);

			LaptopDynamic.instance.OnSpawnCalled (this, asOpened, manually, overrideChairWithUse);

			triggerZone.SetActive (false);

			if (RealPlayerParametersV2.instance.GetLocationNotCached () == loc) {

				Pupitre.SetClosest (PupitreLp.instance);
			}

			if (manually) {

				PupitreLp.instance.linkedChair.OnClick ();

			}

			Camera3D_Manager.CheckRtCam_Visibility_ALL ();

		}
	}
}
