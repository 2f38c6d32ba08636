/*
 * Init must run first: it stores the program object, the vehicle name and that name's translated
 * form. The name then picks the mask animation on materializing and the fill and name sprites once
 * opening finishes, while each instance joins a shared static list on Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using IFSCL.Programs;

namespace IFSCL
{
	public class FOvervehiculePrefab : Programs.FContentPrefab
	{
		/// <summary>
		/// Filled by Start and emptied only by RazALL, so destroyed windows stay listed until then.
		/// </summary>
		public static List<FOvervehiculePrefab> liste = new List<FOvervehiculePrefab>();
		
		public Text utilisateur;
		public GameObject overvFill;
		public Animator overvAnm, overvMainAnm, overvMask;
		public PrgOvervehicule action;
		public Image overFillIMG, overNameIMG;
		public Sprite overbikeFill, overboardFill, overwingFill;
		public Sprite overbikeName, overboardName, overwingName;
		public AudioSource errorBipLoop;
        public bool lastOpenIsManual = false;


		public string nom = "";
		public string translatedName = "";

		public void OnStartMaterGlitch()
		{
			overvMainAnm.Play("overvCompleteAnmPixel", -1, 0F);
			overvMainAnm.Play("overV_yellowWarning", 1, 0F);
			overvAnm.speed = 1F;
		}

		public void OnOpenFinished()
		{
			// Names other than the three listed ones leave both sprites unchanged.
			switch(nom)
			{
				case "overbike":
				{
					overFillIMG.sprite = this.overbikeFill;
					overNameIMG.sprite = this.overbikeName;
					break;
				}
				case "overboard":
				{
					overFillIMG.sprite = this.overboardFill;
					overNameIMG.sprite = this.overboardName;
					break;
				}
				case "overwing":
				{
					overFillIMG.sprite = this.overwingFill;
					overNameIMG.sprite = this.overwingName;
					break;
				}
				default:
				{
					break;
				}
			}
		}

		public void Start()
		{
			FOvervehiculePrefab.liste.Add(this);
		}

		public static void RazALL()
		{
			FOvervehiculePrefab.liste.Clear();
		}

		public void anmOverVehicleEnd()
		{
			// Without Init the action is null, so a critical message is shown instead of a null
			// call.
			if (action == null) {MSG.AffCriticalInfo("OVERV window ACTION NOT SET!"); return; }
			action.EndAnimMater();
		}

		public void OnStartMater()
		{
			overvMainAnm.Play("overvCompleteAnm", -1, 0F);
			// The state name is built from the lower-cased name, so "Overbike" plays
			// "overv_maskoverbike".
			overvMask.Play("overv_mask" + nom.ToLower(), -1, 0F);
			overvAnm.speed = 1F;
		}

		public void Init(PrgOvervehicule a, string _nom)
		{
			action = a;
			overvFill.SetActive(false);
			overvAnm.GetComponent<CurrentActionLink>().action = a;
			nom = _nom;
			translatedName = MSG.GetName(nom);
		}

	}
}
