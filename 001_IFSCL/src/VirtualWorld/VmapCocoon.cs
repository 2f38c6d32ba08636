/*
 * Manages cocoons on the vMap. Create instantiates one under a territory, registers it in the
 * static liste and in the territory's listeEmplacements, runs Appear, and makes every other fully
 * created cocoon disappear. Guides targeting a vanished cocoon are handed to the new one when they
 * share its territory. Appear staggers per-mesh coroutines that flash white and then show the
 * sector material, while Disappear either hides the cocoon at once or runs a flicker coroutine.
 * Damage lowers HP within 0..hpMax and triggers Disappear at zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Programs;
using JetBrains.Annotations;
using UnityEngine;
using RTSCam;

namespace IFSCL.VirtualWorld
{
	/*! \brief Cocoon Element : [vMap] cocoon used as virt pod - Can have multiple Guides inside.
	*/
	public class VmapCocoon : LyokoElement
	{
		public static int hpMax = 50;
		/// <summary>
		/// Added once per mesh, so three meshes start at 0, 0.05 and 0.1 seconds.
		/// </summary>
		public float startDelaySec = 0.05f;
		public float whiteHDRduration = 0.02f;
		/// <summary>
		/// Seconds per flicker step; DisappearLoop waits five steps, about 0.125 s in total.
		/// </summary>
		public float disappearFrames = 0.025f;
		
		public Material sectorMaterial;
		public Material whiteHDR;
		public MeshRenderer[] meshList;
		public LyokoElement zoneVirt;

		public int inUniverseID;
		/// <summary>
		/// Indexed by inUniverseID. Disappear never removes entries, so hidden cocoons stay here
		/// until RazALL_FromRestart clears the list.
		/// </summary>
		static public List<VmapCocoon> liste = new List<VmapCocoon>();

		Coroutine appearLoopCC = null;
		Coroutine disappearLoopCC = null;
		
		public float HP = 50;

		public VirtualBuildStatus status = VirtualBuildStatus.notCreated;

		public static int universalCounter = 0;

		public TourCrdUtils crdUtils;
		
		public ParticleSystem hitParticleSystem = null;

		public AudioSource ad = null;

		public MiniCarteCocoon miniCarte = null;

		/// <summary>
		/// Appear reads universalCounter before it is incremented, so the first cocoon gets index 0
		/// and ID 0, the second index 1 and ID 1. The ID stays equal to the list index.
		/// </summary>
		public static VmapCocoon Create(Territoire _t, Vector3 _position)
		{
			GameObject _go =
				Instantiate(GameSceneData.instance.vmapCocoonPrefab, _position, Quaternion.identity, _t.gameObject.transform);
			liste.Add(_go.GetComponent<VmapCocoon>());
			_go.GetComponent<VmapCocoon>().Appear(_t);
			universalCounter++;
			_t.listeEmplacements.Add(_go.GetComponent<VmapCocoon>());

			_go.GetComponent<VmapCocoon>().miniCarte.Setup(_go.GetComponent<VmapCocoon>());

			// Runs backwards and skips null entries, the new cocoon and any cocoon still
			// inCreation. Every other created cocoon vanishes and passes its targeting guides on.
			for (int i = liste.Count - 1; i >= 0; i--)
			{
				if(liste[i] != null && liste[i] != _go.GetComponent<VmapCocoon>()&& liste[i].status == VirtualBuildStatus.created)
					liste[i].Disappear(false,_go.GetComponent<VmapCocoon>());
			}

			_go.GetComponent<VmapCocoon>().GetComponent<FollowOnClick>().SetRtsCamera(VmapCam.instance.rtCam.GetComponent<RtsCamera>());

			return _go.GetComponent<VmapCocoon>();
		}

		/// <summary>
		/// An ID of -1 or one past the list end returns null; the message is critical unless
		/// canBeNull is set.
		/// </summary>
		public static VmapCocoon GetByUnivID(int idUniv, Type p = null, bool canBeNull = false)
		{
			if(idUniv == -1 || idUniv >= liste.Count)
			{
				if (!canBeNull)
				{
					if (p == null)
						MSG.AffCriticalInfo("error trying to get cocoon of univ ID: " + idUniv);
					else
						MSG.AffCriticalInfo("error trying to get cocoon of univ ID: " + idUniv+" origin = "+p);
				}
				else
					Debug.Log("cannot get cocoon of univ ID: " + idUniv);
				return null;
			}
			return liste[idUniv];
		}

		/// <summary>
		/// Stops all running coroutines and resets the counter, so the next cocoon created gets ID
		/// 0. The GameObjects themselves are not deactivated here.
		/// </summary>
		public static void RazALL_FromRestart()
		{
			foreach(VmapCocoon cocoon in liste)
			{
				if(cocoon.disappearLoopCC != null)
					cocoon.StopCoroutine(cocoon.disappearLoopCC);
				if(cocoon.appearLoopCC != null)
					cocoon.StopCoroutine(cocoon.appearLoopCC);
			}
			liste.Clear();
			universalCounter = 0;
		}
		
		//APPEAR -------------------------------------------------------------------------------------------

		public void Appear(Territoire _t)
		{
			hitParticleSystem.Stop();
			
			zoneVirt.SetTerritoire(_t);
			zoneVirt.name = "cocoonZoneVirt";
			zoneVirt.nom = "cocoonZoneVirt";
			zoneVirt.nomTraduit = "cocoonZoneVirt";
			if (zoneVirt.transform.localPosition.y < 0.5f)
				Debug.LogError("cocoon  - virtZone too low, elle risque de se trouver sous le terrain");
			
			crdUtils = new TourCrdUtils(this, zoneVirt);
			// Taken before Create increments universalCounter, which keeps the ID equal to this
			// cocoon's index in liste.
			inUniverseID = universalCounter;
			territoire = _t;

			sectorMaterial = _t.dissolveMaterials[0];

			float startDelay = 0;

			// Stopping both loops keeps an earlier disappear loop from deactivating the object
			// after it reappears.
			if (disappearLoopCC != null)
				StopCoroutine(disappearLoopCC);
			if (appearLoopCC != null)
				StopCoroutine(appearLoopCC);

			gameObject.SetActive(true);
			// Starts at full health, hpMax.
			HP = hpMax;
			
			// Each AppearLoop sets created, so the status flips as soon as the first mesh
			// finishes, at whiteHDRduration after the start.
			status = VirtualBuildStatus.inCreation;

			foreach(MeshRenderer m in meshList)
			{
				m.enabled = false;
				m.sharedMaterial = whiteHDR;
				StartCoroutine(AppearLoop(m,startDelay));
				startDelay += startDelaySec;
			}

			ad.PlayOneShot(BanqueSonore.instance.data.vmapCocoonCreation);
		}

		public void DoDamageFX(bool withFX = true)
		{
			if (withFX)
			{
				hitParticleSystem.Play();
				ad.PlayOneShot(BanqueSonore.instance.data.vmapCocoonHit);
			}
			
		}
		/// <summary>
		/// Volume falls off linearly with camera distance. With maxDistance 100 and a distance of
		/// 50, the volume is 1 - 0.5 - 0.1 = 0.4.
		/// </summary>
		private void Update()
		{
			
			if(ad == null || RAZ.restarting || !GameScene.initEnd || VmapCam.instance.rtCam == null)
				return;
			
			float dist= Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position,gameObject.transform.position);
			if(dist< ad.maxDistance)
				ad.volume = 1-(dist/ad.maxDistance)-0.1f;
			else
				ad.volume = 0;
		}
		
		public static void OnSectorDestroyed(Territoire _t)
		{
			// Iterates backwards because Disappear removes the cocoon from this same
			// listeEmplacements.
			for (int i = _t.listeEmplacements.Count - 1; i >= 0; i--)
			{
				VmapCocoon _vc = _t.listeEmplacements[i] as VmapCocoon;
				if (_vc != null)
					_vc.Disappear(true);
			}
		}

		public static void OnReplikaMorph()
		{
			for (int i = VarG.replika.listeEmplacements.Count - 1; i >= 0; i--)
			{
				VmapCocoon _vc = VarG.replika.listeEmplacements[i] as VmapCocoon;
				if (_vc != null)
					_vc.Disappear(true);
			}

			// Unity's bool conversion skips this block when replika_carthage is null or destroyed.
			if(VarG.replika_carthage)
			{
				for (int i = VarG.replika_carthage.listeEmplacements.Count - 1; i >= 0; i--)
				{
					VmapCocoon _vc = VarG.replika_carthage.listeEmplacements[i] as VmapCocoon;
					if (_vc != null)
						_vc.Disappear(true);
				} 
			}
		}
		
		public void Disappear(bool direct, VmapCocoon newlyCreated = null)
		{
			// HP is zeroed first, so IsKo is true for the rest of this call.
			if (VarG.isQuittingApplication)
				return;
			HP=0;

			IEnumerable<LyokoGuide> _lgEnumerable = LyokoGuide.liste.Where(_LG => _LG.objectif == this);
			foreach(LyokoGuide _lg in _lgEnumerable)
			{
				_lg.DeleteObjectif();
				// A guide is retargeted only when the new cocoon lies in the guide's own
				// territory; otherwise it is simply left without an objective.
				if(newlyCreated != null && _lg.territoire == newlyCreated.territoire)
					_lg.SetObjectif(newlyCreated);
			}
			
			// Guides sitting in this cocoon, matched by univID_accessible, are pushed out.
			IEnumerable<LyokoGuide> _lgGuerrierTransporteurEnum = LyokoGuide.liste.Where(LG => LG.inCocoon && LG.cocoonProfile.univID_accessible == inUniverseID);
			
			foreach(LyokoGuide _lg in _lgGuerrierTransporteurEnum)
			{
					_lg.cocoonProfile.GetOutside(false,false);
			}

			if (disappearLoopCC != null)
				StopCoroutine(disappearLoopCC);
			if (appearLoopCC != null)
				StopCoroutine(appearLoopCC);

			GetTerritoire().listeEmplacements.Remove(this);
			
			// An inactive object cannot run coroutines, so it is hidden immediately, just as when
			// direct is set.
			if (!gameObject.activeSelf || direct)
			{
				gameObject.SetActive(false);
				status = VirtualBuildStatus.notCreated;
			}
			else
			{
				status = VirtualBuildStatus.inDestruction;
				StartCoroutine(DisappearLoop());
				ad.PlayOneShot(BanqueSonore.instance.data.vmapCocoonDestruction);
			}
		}
		

		public IEnumerator AppearLoop(MeshRenderer m, float startDelay)
		{
			yield return new WaitForSeconds(startDelay);
			m.enabled = true;
			m.sharedMaterial = whiteHDR;
			yield return new WaitForSeconds(whiteHDRduration);
			m.sharedMaterial = sectorMaterial;
			status = VirtualBuildStatus.created;
		}

		/// <summary>
		/// Flashes white, then toggles the meshes off, on, off, on, off. After that it ends the
		/// camera follow if selected, updates and hides the mini card, and deactivates the object.
		/// </summary>
		public IEnumerator DisappearLoop()
		{
			foreach(MeshRenderer m in meshList)
				m.sharedMaterial = whiteHDR;
			yield return new WaitForSeconds(disappearFrames);
			
			foreach(MeshRenderer m in meshList)
				m.enabled = false;
			
			yield return new WaitForSeconds(disappearFrames);
			
			foreach(MeshRenderer m in meshList)
				m.enabled = true;
			
			yield return new WaitForSeconds(disappearFrames);
			
			foreach(MeshRenderer m in meshList)
				m.enabled = false;
			
			yield return new WaitForSeconds(disappearFrames);
			
			foreach(MeshRenderer m in meshList)
				m.enabled = true;
			
			yield return new WaitForSeconds(disappearFrames);

			foreach(MeshRenderer m in meshList)
				m.enabled = false;

			if (IsSelected())
				VmapCam.instance.rtsCam.EndFollow(false);
			miniCarte.LateUpdate();
			miniCarte.Disappear(true);
			miniCarte.gameObject.SetActive(false);
			
			gameObject.SetActive(false);
			status = VirtualBuildStatus.notCreated;
		}

		
		void DBG_Damage()
		{
			Damage(10, true);
		}
		void DBG_SetKO()
		{
			Damage(50, true);
		}
		/// <summary>
		/// Amounts of zero or less only log an error and are still applied, so a negative amount
		/// heals up to hpMax. For example, 50 HP minus 10 leaves 40 with FX, while DBG_SetKO's 50
		/// reaches 0 and starts Disappear(false).
		/// </summary>
		public void Damage(float a = 0, bool withFX = false)
		{
			if(a <= 0)
			{
				Debug.LogError("attaqueTrop basse sur la tour");
			}
			HP-=a;
			HP = Mathf.Clamp(HP, 0, hpMax);
			// At full HP nothing happens, so a zero-damage hit on a healthy cocoon shows no FX.
			if(HP < hpMax)
			{
				if(HP == 0)
					Disappear(false);
				else
				{
					DoDamageFX(withFX);
				}
			}	
		}
		public bool IsKo()
		{
			return (HP == 0 || status == VirtualBuildStatus.inDestruction || status == VirtualBuildStatus.notCreated);
		}
		
		[UsedImplicitly]
		private Color GetHealthBarColor(float value)
		{
			// The value is squared over 100, so a value of 50 gives 0.25, which is mostly red.
			return Color.Lerp(Color.red, Color.green, Mathf.Pow(value / 100, 2));
		}
		
		/// <summary>
		/// Returns the first cocoon in the territory that is created or still appearing, or null
		/// when there is none.
		/// </summary>
		public static object GetActiveCocoonIn(Territoire _t)
		{
			return liste.FirstOrDefault(
				c => c != null && (c.status == VirtualBuildStatus.created || c.status == VirtualBuildStatus.inCreation) &&
				     c.GetTerritoire() == _t);
		}

		public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
		{
			// Only a left click on a cocoon that is neither gone nor being destroyed centres the
			// VMap on it.
			if(!isLeft || status == VirtualBuildStatus.notCreated || status == VirtualBuildStatus.inDestruction)
				return;
			ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Centrer(this);
		}

		public override void OnMouseOverRaycast()
		{
			base.OnMouseOverRaycast();
			miniCarte.UpdateArt();
			miniCarte.Appear(false);
		}

		public override void OnFollowContinue()
		{
			IEnumerable<LyokoGuide> _cocoon  = LyokoGuide.liste.Where(_lg => _lg.inCocoon && _lg.cocoonProfile.univID_accessible == inUniverseID);
			foreach (LyokoGuide _lg in _cocoon)
			{

				// An Overv guide applies the action to the guides nested inside it instead of to
				// itself.
				if (_lg.lgType == LgTypes.Overv)
				{
					foreach (LyokoGuide guerrier in _lg.nestedLG)
					{
						guerrier.TryOpenCom_OrNavskid();
					}
					continue;
				}
				
				_lg.TryOpenCom_OrNavskid();
			}
		}
	}
}
