/*
 * Represents a selectable object on the virtual map, with hover, click and follow hooks that
 * subclasses override. Hovering a tower or guide shows or hides its target marker on the map
 * program, and DeselectAll clears that hover state in bulk. Start calls Init, which fills the
 * translated name from the raw name. Other helpers place the object on the ground, report its
 * floor, and pick a random nearby coordinate.
 */
using System.Collections;

using IFSCL.Programs;

using RTSCam;

using UnityEngine;


namespace IFSCL.VirtualWorld {
	
	public class LyokoElement : MonoBehaviour {
		
		public ElementTypes    elementType;
		public string          nom              = "SANSNOM";
		public string          nomTraduit       = "SANSNOM";
		public Territoire      territoire;
		
		
		private bool mouseOver = false;

		
		public virtual void OnMouseOverRaycast() {
			mouseOver = true;
			if ( this.elementType == ElementTypes.Tour || this.elementType == ElementTypes.LyokoGuide ) {
				// A guide waiting in the sea for the hopper keeps the hover flag set but shows no
				// target.
				if ( this.elementType == ElementTypes.LyokoGuide && gameObject.GetComponent<LyokoGuide>().lgTransition == LgTransitions.waitInSeaForHopper )
					return;
				

				ProgramsF.GetA_SC<PrgVMap>().DisplayCible(this, true);
			}
		}


		public virtual void OnMouseExitRaycast() {
			this.mouseOver = false;
			if ( this.elementType == ElementTypes.Tour || this.elementType == ElementTypes.LyokoGuide ) {
				ProgramsF.GetA_SC<PrgVMap>().DisplayCible(this, false);
			}
		}


		public bool HasMouseOver() {
			return mouseOver;
		}


		public virtual void OnMouseUpRaycast() {
		}


		/// <summary>
		/// A null sector clears every guide and every tower; otherwise only the guides and towers
		/// whose territory is that sector.
		/// </summary>
		public static void DeselectAll(Territoire fromSector) {
			foreach (LyokoGuide item in LyokoGuide.liste) {
				if (fromSector != null) {
					if (item.GetTerritoire() == fromSector)
						item.OnMouseExitRaycast();
				} else {
					item.OnMouseExitRaycast();
				}
			}

			if (fromSector != null) {
				foreach (Tour t in fromSector.towerList) {
					if (t.GetTerritoire() == fromSector)
						t.OnMouseExitRaycast();
				}
			} else {
				foreach (Tour t in Tour.liste) {
					t.OnMouseExitRaycast();
				}
			}
		}


		public virtual void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft) {
		}


		public Supercalculateur GetSuperc() {
			return territoire.GetSuperc();
		}


		/// <summary>
		/// Splits on the fixed height -12125: at exactly -12125 an element counts as higher, and
		/// IsLowerCarthage is always the opposite.
		/// </summary>
		public bool IsHigherCarthage() {
			return this.transform.position.y >= -12125f;
		}


		public bool IsLowerCarthage() {
			return this.transform.position.y < -12125f;
		}


		public bool IsRkType() {
			return this.elementType.ToString().Contains("RK_");
		}


		/// <summary>
		/// Picks a random whole-number X and Z within three units of the position, e.g. x=10.4
		/// gives 7 to 13 after flooring. Y is the world height or the local height, depending on
		/// asWorldCrd.
		/// </summary>
		public virtual Vector3 GetCrdToVirt(bool asWorldCrd = false) {
			float local_0 = Mathf.Floor(UnityEngine.Random.Range(base.gameObject.transform.position.x - 3f, base.gameObject.transform.position.x + 3f));
			float local_1 = Mathf.Floor(UnityEngine.Random.Range(base.gameObject.transform.position.z - 3f, base.gameObject.transform.position.z + 3f));
			Debug.Log(base.name + " GetCrdToVirt: X= " + local_0.ToString() + " / Z= " + local_1.ToString());
			if (asWorldCrd) {
				return new Vector3(local_0, base.gameObject.transform.position.y, local_1);
			}

			return new Vector3(local_0, base.gameObject.transform.localPosition.y, local_1);
		}


		public bool IsSelected() {
			// True only when the camera follows an object whose LyokoElement is this one. A
			// missing target or component gives false.
			return VmapCam.instance.rtsCam.FollowTarget && VmapCam.instance.rtsCam.FollowTarget.gameObject.GetComponent<LyokoElement>() && VmapCam.instance.rtsCam.FollowTarget.gameObject.GetComponent<LyokoElement>() == this;
		}


		public virtual Territoire GetTerritoire() {
			return territoire;
		}
		
		public virtual void SetTerritoire(Territoire t) {
			territoire = t;
		}


		public virtual void OnFollowStart() {
			base.GetComponent<FollowOnClick>().OnMouseDown();
			// Guides in a network-type territory get no target effect.
			if (this.elementType == ElementTypes.LyokoGuide && gameObject.GetComponent<LyokoGuide>().GetTerritoire().tType == TerritoireType.reseau)
				return;
			
			AbstractVirtualWorld.instance.fxTarget.FX_at(this);
		}


		public virtual void OnFollowContinue() {
		}


		public virtual void OnFollowEnd() {
		}


		public virtual bool CanFollowEnd() {
			return true;
		}


		public virtual void Detruire() {
		}


		public virtual void Raz() {
		}


		public void OnDestroy() {
			if (base.name == "localisateurCRD") {
				Debug.Log("OnDestroy localisateurCRD");
			}
		}


		private void Start() {
			Init();
		}


		public virtual void Init() {
			if (this.elementType == ElementTypes.JumpPoint) {
				nom = "jumpPoint";
				nomTraduit = "jumpPoint";
			} else {
				// Empty and placeholder names, and any name containing "tour" or "zone", keep
				// their existing translated name.
				if (nom.ToLower() == "" || nom.ToLower() == "sansnom" || nom.ToLower() == "target crd" || nom.ToLower() == "battlezone" || nom.ToLower().Contains("tour") || nom.ToLower().Contains("zone"))
					return;
				

				if (nom.ToLower() == "mazeentry") {
					nomTraduit = MSG.GetName("maze");
					return;
				}

				nomTraduit = MSG.GetWord(nom);
			}
		}


		public void Reposition() {
			RaycastHit hitInfo;
			// Casts down from two units above, so an element slightly below the surface still
			// finds it. With no hit within 100 units, the position stays unchanged.
			if( Physics.Raycast(new Ray(this.transform.position + Vector3.up * 2f, Vector3.down), out hitInfo, 100f) ) {
				this.transform.position = hitInfo.point + Vector3.up * 0.05f;
			}
		}


		public static void RazALL() {
			TerritoireCarthage.carthageInterfaceUser = null;
			if (VarG.carthageParam) {
				VarG.carthageParam.tunnelMontagne.Raz();
				VarG.carthageParam.tunnelForet.Raz();
				VarG.carthageParam.tunnelBanquise.Raz();
				VarG.carthageParam.tunnelMontagne.Raz();
			}
		}


		/// <summary>
		/// Must run as a coroutine. It disables the minimap and enables it again at the end of the
		/// same frame.
		/// </summary>
		public IEnumerator MCardLagFix(MiniCarte mc) {
			Debug.Log("LagFix");
			mc.enabled = false;
			yield return new WaitForEndOfFrame();
			mc.enabled = true;
		}
	}
}
