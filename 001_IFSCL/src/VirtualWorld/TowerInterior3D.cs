/*
 * Drives the tower-interior scene: a static instance plays the interface animator states, moves
 * the interior to a tower's position, and runs a falling effect. chuteProgsTower scrolls the progs
 * material and raises particle gravity, then StopChute puts both back when the tween completes.
 * The target tower's activation chooses the message and whether the tower is deactivated. isDown
 * is a flag shared by all instances.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Analytics;
using Cinemachine;
using Beebyte.Obfuscator;

namespace IFSCL.VirtualWorld
{
	[Skip]
	public class TowerInterior3D : MonoBehaviour
	{


		private static TowerInterior3D instance;
		public GameObject systemeParticules;
		public Material progs;
		public static float originalGravity;

		public Animator animator;
		public GameObject interfaceObject;

		public bool forRoom = false;
		void Awake()
		{        
			// Only a non-room copy becomes the static instance, and the last one to wake wins. The
			// static methods act on that copy.
			if (!forRoom)
			{
				instance = this;
			}
			// Saved before any change so StopChute can restore it. It is static, so every copy's
			// Awake overwrites it, room copies included.
			originalGravity = systemeParticules.GetComponent<ParticleSystem>().main.gravityModifier.constant;
			interfaceObject.SetActive(false);
			systemeParticules.SetActive(true);
		}

		public static bool isDown = true;

		public static void Action_clickRoom()
		{
			instance.animator.Play("TowerInterface_RecognizeRoom");
		}

		public static void Action_codeTerre(bool reussite = true)
		{
			// Unlike the other static actions, this one returns quietly when there is no instance,
			// no animator or an inactive object.
			if (instance && instance.animator && instance.gameObject.activeInHierarchy)
			{
				if (reussite)
				{
					instance.animator.Play("TowerInterface_Disappear");
				}
				else
				{
					instance.animator.Play("TowerInterface_Error");
				}
			}
		}

		public static void Action_startDecyphering()
		{
			instance.animator.Play("TowerInterface_RetrieveData");
		}
		public static void Action_startRetrieveData()
		{
			instance.animator.Play("TowerInterface_RetrieveData");
		}
		public static void Action_stopInterfaceAction()
		{
			Debug.Log("Action_stopInterfaceAction");
			instance.animator.Play("TowerInterface_Appear");
		}

		public static void Action_codeLyoko()
		{
			instance.animator.Play("TowerInterface_Recognize");
		}

		public void DirectEvent_ShowInterface()
		{
			// Keeps Appear from replaying while the interface is already shown.
			if (interfaceObject.activeSelf != true)
			{
				interfaceObject.SetActive(true);
				animator.Play("TowerInterface_Appear");
			}
		}



		public static void ShowInterface()
		{
			instance.interfaceObject.SetActive(true);
			instance.animator.Play("TowerInterface_Appear");
		}

		public static void HideInterface(bool direct = false)
		{
			// When direct is false, only the animation runs and interfaceObject stays active.
			if (direct)
			{
				instance.interfaceObject.SetActive(false);
			}
			else
			{
				instance.animator.Play("TowerInterface_Disappear");
			}
		}

		public static void Initialisation()
		{
			instance.gameObject.SetActive(true);
		}

		public static void SetTo(Tour _tour)
		{
			instance.gameObject.transform.position = _tour.gameObject.transform.position;
			SetDown(true);
		}

		public static void SetDown(bool forced = false)
		{
			// Either branch leaves isDown true, so the forced argument changes nothing in the
			// result.
			if (isDown == false || forced == true)
			{
				isDown = true;
			}
		}

		public static void chuteProgsTower()
		{
			if (VarG.aelita.GetGuide(true) != null)
			{
				// Moves the texture offset to y = 5 over 4 seconds, then calls StopChute.
				instance.progs.DOOffset(new Vector2(0, 5), 4).OnComplete(delegate { StopChute(); });
				var partmod = instance.systemeParticules.GetComponent<ParticleSystem>().main;
				partmod.gravityModifier = 2;

				var tourCible = Tour.GetByUnivID(VarG.aelita.GetGuide(true).univID_accessibleTower, null, false);

				if (tourCible.activation == Camp.NEUTRE)
				{
					MSG.AffMultiple_OnCurrent(VarG.aelita.GetGuide(true).nom + " " + MSG.GetWord("adesactiver"));
					if (!Application.isEditor)
					{
						// With inTerritoireID 2, tour_sector is "3_" followed by the territory
						// name.
						Analytics.CustomEvent("TowerDeactivationPost36X", new System.Collections.Generic.Dictionary<string, object> { { "tour_sector", tourCible.inTerritoireID + 1 + "_" + tourCible.GetTerritoire().GetNom() },
																																	   { "territoire", tourCible.GetTerritoire().GetNom() },
																																	   { "par", "" + VarG.aelita.GetGuide(true).camp }});
					}
					// Only a NEUTRE target is deactivated. JEREMIE only gets a message, and any
					// other value only clears the action.
					tourCible.Desactiver(Camp.NEUTRE);
				}
				else if (tourCible.activation == Camp.JEREMIE)
				{
					MSG.AffMultiple_OnCurrent(VarG.aelita.GetGuide(true).nom + " " + MSG.GetWord("empecheXana"));
				}

				VarG.aelita.GetGuide(true).currentActionInterface = ActionInterface.none;

			}
		}

		public static void StopChute()
		{
			var partmod = instance.systemeParticules.GetComponent<ParticleSystem>().main;
			partmod.gravityModifier = originalGravity;
			// Sets the offset back to zero over 0.1 s.
			instance.progs.DOOffset(new Vector2(0, 0), 0.1f);
		}

		public static void SetUp(bool forced = false)
		{
			if (isDown == true || forced == true)
			{
				isDown = false;
			}
		}
	}
}
