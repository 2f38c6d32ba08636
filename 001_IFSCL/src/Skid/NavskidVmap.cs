/*
 * Drives the map-side visual of a navskid as it appears, undocks, drifts, docks and
 * dematerialises. The static entry points take a Navskid, act only when IsMater() is true, and
 * forward to the NavskidVmap component on its linked guide's VmapObject. Movement is done by
 * tweening the _guide transform with DOTween and parenting this object under it, while particles
 * and the adrift line are reparented elsewhere so they stay visible when the model is hidden.
 * isUndockDockAnimating is raised while an undock or dock tween runs and lowered by the launch and
 * dock-complete paths. Init must run first, because it sets link and skidAnchor, which the dock
 * path uses.
 */
using System;
using DG.Tweening;
using IFSCL;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
	public class NavskidVmap : MonoBehaviour
	{
		/// <summary>
		/// Hides every effect, resolves the Skidbladnir anchor from link.nom and plays the appear
		/// animation unless a saved game is being loaded.
		/// </summary>
		public void Init(Navskid ns)
		{
			this.link = ns;
			this.launchParticle.gameObject.SetActive(false);
			this.movingParticle.gameObject.SetActive(false);
			this.adriftParticle.gameObject.SetActive(false);
			this.adriftLineToSkid.gameObject.SetActive(false);
			// Moving the line under the network graph keeps it from being hidden along with this
			// object, which is deactivated during launch and adrift.
			this.adriftLineToSkid.transform.SetParent(VarG.reseauParam.graph.transform);
			this.skidAnchor = SkidbladnirVmap.instance.GetNavskidAnchor(this.link.nom).transform;
			if (!Save.SaveGameManager.isLoadingSavedGameData)
			{
				base.GetComponent<Animator>().Play("navskidVmap_Appear");
			}
		}

		public bool IsUndockDockAnimating()
		{
			return this.isUndockDockAnimating;
		}

		/// <summary>
		/// Short-circuits to false for a navskid that is not materialised, before linkedLGuide is
		/// touched.
		/// </summary>
		public static bool IsUndockDockAnimating(Navskid _s)
		{
			return _s.IsMater() && _s.linkedLGuide.VmapObject.GetComponent<NavskidVmap>().IsUndockDockAnimating();
		}

		public static void OnNavskidDock(Navskid _s, bool _direct)
		{
			if (_s.IsMater())
			{
				_s.linkedLGuide.VmapObject.GetComponent<NavskidVmap>().Dock(_direct);
			}
		}

		/// <summary>
		/// Runs when the docking move ends. SetParent with worldPositionStays false applies the
		/// current local pose relative to the guide, which was reset to identity rotation just
		/// before.
		/// </summary>
		private void OnDockMoveComplete()
		{
			this._guide.transform.rotation = Quaternion.identity;
			base.transform.SetParent(this._guide.transform, false);
			this.isUndockDockAnimating = false;
			this.link.OnDockComplete(this.skidAnchor);
		}

		public static void OnNavskidUndock(Navskid _s, bool _direct, bool _toOrbit)
		{
			if (_s.IsMater())
			{
				_s.linkedLGuide.VmapObject.GetComponent<NavskidVmap>().Undock(_direct, _toOrbit);
			}
		}

		/// <summary>
		/// The animated path runs only in reseau territory with _toOrbit set. Each name picks an
		/// axis, a direction and a delay for a 2.5-unit guide move lasting firstMoveSpeed seconds:
		/// P is +X with no delay, R is +Y after 0.3 s, Y is −Y after 0.6 s, and S is −X after 0.9
		/// s. With the default 0.5, R launches at 0.8 s. A name matching none of these gets no
		/// tween.
		/// </summary>
		[SerializeField]
		private void Undock(bool _direct, bool _toOrbit)
		{
			if (this._guide == null)
			{
				this._guide = this.link.GetGuide();
			}
			DebugLogList.LogSkid("undock " + base.name);
			if (this._guide.GetTerritoire().tType == TerritoireType.reseau)
			{
				if (_toOrbit)
				{
					this.isUndockDockAnimating = true;
					// DOKill(false) drops running tweens without completing them, so an earlier
					// dock tween's OnComplete cannot fire mid-undock.
					base.transform.DOKill(false);
					this._guide.transform.DOKill(false);
					if (base.name.Contains("navskidP"))
					{
						this._guide.transform.DOLocalMoveX(this._guide.transform.localPosition.x + 2.5f, this.firstMoveSpeed, false).OnComplete(delegate()
						{
							this.LaunchAndStartOrbit();
						});
					}
					if (base.name.Contains("navskidR"))
					{
						this._guide.transform.DOLocalMoveY(this._guide.transform.localPosition.y + 2.5f, this.firstMoveSpeed, false).SetDelay(0.3f).OnComplete(delegate()
						{
							this.LaunchAndStartOrbit();
						});
					}
					if (base.name.Contains("navskidY"))
					{
						this._guide.transform.DOLocalMoveY(this._guide.transform.localPosition.y - 2.5f, this.firstMoveSpeed, false).SetDelay(0.6f).OnComplete(delegate()
						{
							this.LaunchAndStartOrbit();
						});
					}
					if (base.name.Contains("navskidS"))
					{
						this._guide.transform.DOLocalMoveX(this._guide.transform.localPosition.x - 2.5f, this.firstMoveSpeed, false).SetDelay(0.9f).OnComplete(delegate()
						{
							this.LaunchAndStartOrbit();
						});
					}
				}
				else
				{
					this.LaunchWithoutOrbit();
				}
			}
			else
			{
				this.LaunchWithoutOrbit();
			}
		}

		/// <summary>
		/// Sets the endpoints only once per call, so the line follows both objects only if this is
		/// called repeatedly.
		/// </summary>
		public void UpdateAdriftLine()
		{
			this.adriftLineToSkid.gameObject.SetActive(VarG.skidbladnir.IsMater() && this.link.adriftStatus == AdriftStatus.drifting);
			if (this.adriftLineToSkid.gameObject.activeSelf)
			{
				this.adriftLineToSkid.SetPosition(0, base.transform.position);
				this.adriftLineToSkid.SetPosition(1, VarG.skidbladnir.linkedLGuide.transform.position);
			}
		}

		/// <summary>
		/// The disappear animation restarts from time 0. The line is destroyed after 2.8 s and this
		/// component, not its GameObject, after 3 s.
		/// </summary>
		public void OnDemater()
		{
			if (base.gameObject.activeSelf)
			{
				base.GetComponent<Animator>().Play("navskidVmap_Disappear", 0, 0f);
			}
			this.adriftLineToSkid.gameObject.SetActive(false);
			global::UnityEngine.Object.Destroy(this.adriftLineToSkid.gameObject, 2.8f);
			global::UnityEngine.Object.Destroy(this, 3f);
		}

		/// <summary>
		/// Shows the model at its local pose under the guide, with no orbit effects.
		/// </summary>
		private void LaunchWithoutOrbit()
		{
			DebugLogList.LogSkid(base.name + " LaunchWithoutOrbit");
			if (this._guide == null)
			{
				this._guide = this.link.GetGuide();
			}
			this._guide.transform.DOKill(false);
			base.transform.DOKill(false);
			this.isUndockDockAnimating = false;
			base.gameObject.SetActive(true);
			base.transform.SetParent(this._guide.transform, false);
		}

		/// <summary>
		/// Hides the model and leaves the launch burst at the guide's world pose under the
		/// Skidbladnir map root. The moving particle keeps its local pose relative to that root.
		/// </summary>
		private void LaunchAndStartOrbit()
		{
			DebugLogList.LogSkid(base.name + " LaunchAndStartOrbit");
			if (this._guide == null)
			{
				this._guide = this.link.GetGuide();
			}
			this._guide.transform.DOKill(false);
			base.transform.DOKill(false);
			base.gameObject.SetActive(false);
			this.launchParticle.transform.SetParent(SkidbladnirVmap.instance.transform, false);
			this.launchParticle.transform.position = this._guide.transform.position;
			this.launchParticle.transform.rotation = this._guide.transform.rotation;
			this.launchParticle.transform.localScale = Vector3.one;
			this.launchParticle.gameObject.SetActive(true);
			this.launchParticle.Play();
			this.movingParticle.transform.SetParent(SkidbladnirVmap.instance.transform, false);
			this.movingParticle.gameObject.SetActive(true);
			this.movingParticle.Play();
			this.isUndockDockAnimating = false;
		}

		/// <summary>
		/// Returns both particles under this object. Only a docking call reshows the model.
		/// </summary>
		private void StopOrbit(bool fromDocking)
		{
			this.launchParticle.gameObject.SetActive(false);
			this.movingParticle.gameObject.SetActive(false);
			this.launchParticle.transform.SetParent(base.gameObject.transform, false);
			this.movingParticle.transform.SetParent(base.gameObject.transform, false);
			if (fromDocking)
			{
				base.gameObject.SetActive(true);
				this.adriftParticle.gameObject.SetActive(false);
			}
		}

		public void SetRotation0()
		{
			base.transform.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// Uses _guide without resolving it, so a guide must already be set. The adrift particle
		/// then follows the guide while the model stays hidden.
		/// </summary>
		public void OnStartAdrift()
		{
			this.StopOrbit(false);
			base.transform.SetParent(this._guide.transform, false);
			base.transform.localPosition = Vector3.zero;
			this.adriftParticle.gameObject.SetActive(true);
			this.adriftParticle.transform.SetParent(this._guide.transform, false);
			this.adriftParticle.transform.localScale = Vector3.one;
			base.gameObject.SetActive(false);
		}

		/// <summary>
		/// Leaves the model inactive. Only docking or a launch reactivates it.
		/// </summary>
		public void OnStopAdrift()
		{
			this.adriftParticle.gameObject.SetActive(false);
			this.adriftParticle.transform.SetParent(base.gameObject.transform, false);
			base.gameObject.SetActive(false);
		}

		/// <summary>
		/// A direct dock snaps under the guide immediately. Otherwise the guide starts 20 units
		/// behind the anchor along the map's forward axis, offset 5 units by name, then moves to
		/// the anchor over 1 s. For example, with the anchor at the origin and forward +Z, navskidR
		/// starts at (−5, 0, −20).
		/// </summary>
		[SerializeField]
		private void Dock(bool _direct)
		{
			if (this.link == null)
			{
				Debug.LogError("link of navskidvmap " + base.gameObject.name + " not found");
			}
			if (this._guide == null)
			{
				this._guide = this.link.GetGuide();
			}
			// The transition is marked before either branch, so it covers both direct and animated
			// docking.
			this._guide.lgTransition = LgTransitions.navskidDocking;
			this.StopOrbit(true);
			this.adriftParticle.gameObject.SetActive(false);
			this.isUndockDockAnimating = true;
			DebugLogList.LogSkid("Dock " + base.gameObject.name + " direct = " + _direct.ToString());
			if (_direct)
			{
				base.transform.SetParent(this._guide.transform, false);
				this.link.OnDockComplete(this.skidAnchor);
				return;
			}
			base.GetComponent<Animator>().Play("navskidVmap_Appear");
			base.transform.DOKill(false);
			this._guide.transform.DOKill(false);
			this._guide.transform.position = this.skidAnchor.transform.position - SkidbladnirVmap.instance.transform.forward * 20f;
			if (base.name.Contains("navskidP"))
			{
				this._guide.transform.position = this._guide.transform.position + new Vector3(0f, 0f, 5f);
			}
			if (base.name.Contains("navskidR"))
			{
				this._guide.transform.position = this._guide.transform.position + new Vector3(-5f, 0f, 0f);
			}
			if (base.name.Contains("navskidY"))
			{
				this._guide.transform.position = this._guide.transform.position + new Vector3(5f, 0f, 0f);
			}
			if (base.name.Contains("navskidS"))
			{
				this._guide.transform.position = this._guide.transform.position + new Vector3(0f, 0f, -5f);
			}
			// The rotation tween targets this object while the move tween targets the guide, and
			// both last 1 s.
			base.transform.DORotateQuaternion(this.skidAnchor.transform.rotation, 1f);
			this._guide.transform.DOMove(this.skidAnchor.transform.position, 1f, false).OnComplete(delegate()
			{
				this.OnDockMoveComplete();
			});
		}

		/// <summary>
		/// Passed to DOTween as a duration in seconds.
		/// </summary>
		public float firstMoveSpeed = 0.5f;

		private Navskid link;

		public LyokoGuide _guide;

		public Transform skidAnchor;

		public ParticleSystem movingParticle;

		public ParticleSystem launchParticle;

		public ParticleSystem adriftParticle;

		public LineRenderer adriftLineToSkid;

		/// <summary>
		/// Serialized so the animating state can be seen in the inspector.
		/// </summary>
		[global::UnityEngine.SerializeField]
		private bool isUndockDockAnimating;
	}
}
