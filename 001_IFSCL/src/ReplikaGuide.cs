/*
 * Models one squad member or monster on the factory map: a shared static list tracks all of them,
 * and one of them can be the static group leader. CreateNew instantiates a guide and calls Setup,
 * which picks its camp and colours and leaves it inactive; FirstTeleportTo later activates it,
 * finds a free spot and starts its room and proximity polling loops. For the JEREMIE camp,
 * SetAsLeaderOrFollower makes one guide the leader, which alone pathfinds, while followers are
 * parented under it with their AI and RVO turned off. SetObjectif on the leader pushes the same
 * target to every other JEREMIE guide, and CheckAI is rerun after teleports and battle changes to
 * decide who may move. Detruire picks a new leader when the current one leaves and refreshes the
 * map and plan UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using Pathfinding;
using Pathfinding.RVO;
using UnityEngine;

namespace IFSCL
{
	public class ReplikaGuide : ReplikaFactoryElement
    {
        /// <summary>
        /// ReplikaGuide can be expanded to host aelita, or any alternate gameguide (eg aelitaLight)
        /// </summary>

		public GameObject meshObject;                       //mesh object, useful for some teleport visuals
		/// <summary>
		/// Set only when Setup receives a LyokoGuerrier; it stays null for monsters, so the members
		/// that dereference it (TakeStairsOrElevator, OperateTEP) are reached by JEREMIE guides,
		/// which always have it.
		/// </summary>
		public LyokoGuerrier lw;                            //if ReplikaGuide is a real character, there's some extra variable needed
		public LyokoGuide lg;
		public ReplikaFactoryElement objectif;              //selection target
		public LgTypes lgType;

        /// <summary>
        /// Number of evenly spaced slots on the follower circle; a fifth follower wraps onto the
        /// first slot's angle.
        /// </summary>
        private const int maxFollower = 4;
        private const float followersRadius = 1f;
        public const int maxTranslationEnergyPoints = 9;

		/// <summary>
		/// Static, so there is at most one leader across all guides; JEREMIE guides read it to
		/// decide whether they follow, navigate alone or lead.
		/// </summary>
		public static ReplikaGuide groupLeader;             //the one who is choosed by the user to get new directions. Displayed outline as turquoise. Aelita, for example.
		public bool isLwControlledByXana;
		public AIPathEnhanced AI;
        public CountdownUnit translationCountdown;           //for jeremy guerriers only. timer before they turn back to their guide
        public RVOController rvoController;
        public LineRenderer pathDraw;
        public Seeker seeker;

        //------------>
        public MeshRenderer excludeZone;                    //avoid superposition between ReplikaGuides
        public ReplikaFactoryRoom currentRoom;
        private Coroutine checkRoomCC;
        /// <summary>
        /// True while a teleport is in progress; CheckAI keeps the pathfinding AI off during that
        /// window so it does not act on a half-moved transform.
        /// </summary>
        private bool waitForTeleport;
        public ReplikaFactoryElement lastRkCollided;
        //this also avoid starting a battle several times
		//<-------------

		//list of all ReplikaGuides created. Can be macro checked by anything.
		public static List<ReplikaGuide> liste = new List<ReplikaGuide>();
        /// <summary>
        /// Not read anywhere in this class; Setup starts the countdown with its own literal
        /// duration.
        /// </summary>
        public static int translationDurationInSeconds = 360;
        //--------->
        public static void UpdateAllTimersFast()
        {
            // Hands every registered guide to the collide manager's DoCollide_Start, one call per
            // guide.
            foreach(var rg in liste)
            {
                rg.UpdateTimer();
            }
		}

        //------------------------------>
		//ReplikaGuide specific data
		//available on the plan to conduct the groups
		public Camp camp = Camp.NONE;

		/// <summary>
		/// Clamped to the range 0 to maxTranslationEnergyPoints by OperateTEP; SetTEP writes it
		/// without clamping.
		/// </summary>
		public int tep = maxTranslationEnergyPoints;            //as default value, tep for lw in plan, and health for monsters

		/// <summary>
		/// Other guides remove a destroyed guide from this list in Detruire; CheckProxLoop uses a
		/// non-empty list as one condition for the recall prompt.
		/// </summary>
		public List<ReplikaFactoryElement> listeEntitiesProx = new List<ReplikaFactoryElement>();
		private void Start()
		{
            // Unity calls Start only once the object is first active; Setup deactivates the
            // instance, so a guide joins liste (and becomes visible to GetByLGuide) only after
            // FirstTeleportTo activates it.
            liste.Add(this);
            pathDraw.gameObject.SetActive(false);
			factoryLevel = 0;
		}

		/// <summary>
		/// Copies every corner of the seeker's current path into the line renderer; with no path it
		/// returns without hiding a line drawn earlier.
		/// </summary>
		public void DrawPath()
        {
			if(!(seeker.GetCurrentPath() is null))
			{
				pathDraw.gameObject.SetActive(true);
				pathDraw.positionCount = seeker.GetCurrentPath().vectorPath.Count;
				for(int i = 0; i < seeker.GetCurrentPath().vectorPath.Count; ++i)
				{
					pathDraw.SetPosition(i, seeker.GetCurrentPath().vectorPath[i]);
				}
			}
		}

		public void UpdateTimer()
		{
			ReplikaGuideCollideManager.DoCollide_Start(this);
		}

		/// <summary>
		/// Cuts 120 seconds from the translation countdown, or ends it when 120 or fewer remain:
		/// for example, 300 seconds left becomes 180, while 100 left ends the timer at once.
		/// </summary>
		public void DBG_ReduceCountdown()
        {
            float t = translationCountdown.GetTotalSecondsLeft();
            if (t > 120f)
            {
				translationCountdown.SetTimer(t - 120f, false, false);
            } else
            {                
				translationCountdown.EndAll(true, true);
            }
        }

        #region auto group-based functions
        /*auto grouping*/
		public void SetAsLeaderOrFollower(bool forceAsNewLeader = false)
        {

            // Guides outside the JEREMIE camp never group; they keep a middle RVO priority and
            // navigate on their own.
            if(camp != Camp.JEREMIE)
            {
                //some xana abstract agents does not flock
                rvoController.priority = 0.5f;                
                return;
            }

            // Kept so that guides currently targeting the old leader can be retargeted to the new
            // one below.
            var previousLeader = groupLeader;        
			//group creation if necessary
			//first rg of factory level is the leader
			if(groupLeader is null || forceAsNewLeader)
            {//this one will be the new group leader
                // The new leader gets the highest avoidance priority and active pathfinding, sits
                // directly under the factory parent, and has its sprites re-centred on itself.
                groupLeader = this;
                rvoController.priority = 0.7f;

                GetComponent<AIPathEnhanced>().enabled = true;
                GetComponent<RVOController>().enabled = true;

                planSprite.transform.localPosition = Vector3.zero;
                mapSprite.transform.localPosition = Vector3.zero;
                transform.SetParent(VirtualWorld.AbstractWorldStage.instance.replikaFactory_parent.transform);

				ReplikaFactoryMap3D.instance.OnGroupCompositionChanged();

				// Every other JEREMIE guide, the previous leader included, is turned into a
				// follower of this one. Any guide whose objectif was the previous leader, in any
				// camp, is pointed at the new leader instead.
				foreach(var rg in liste)
                {
                    if(rg.camp == Camp.JEREMIE && rg != this)
                    {
                        rg.SetAsFollower();
                    }

                    if(rg.objectif == previousLeader)
					{
                        if(!(previousLeader is null) && !(groupLeader is null))
						{
                            rg.SetObjectif(groupLeader);
						}
					}
                }
            }else
            {
                //this rg is following existing leader
                SetAsFollower();
            }

			// UI refreshes run for both the new-leader and follower branches, so portraits,
			// call-to-action, targets and destinations reflect the new grouping.
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdatePortraits();

			//update ui elements
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.OnLeaderStateChanged();
			ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.targetArray.UpdateSelectableTargets();
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateArrayContent(-99);
		}
		/// <summary>
		/// Copies the leader's objectif, or targets itself when there is no leader. Without a
		/// leader it goes back to individual navigation. With a leader it is parented under the
		/// leader with AI and RVO off, and only its sprites are offset onto the circle.
		/// </summary>
		public void SetAsFollower()
		{
			//objectif of follower is objectif of leader
			if(groupLeader is null)
			{
				SetObjectif(this);
			}else
			{
				SetObjectif(groupLeader.objectif);
			}

			//group not present, explore as individual
			if(groupLeader is null)
			{
				rvoController.priority = 0.5f;
				GetComponent<AIPathEnhanced>().enabled = true;
				GetComponent<RVOController>().enabled = true;

				planSprite.transform.localPosition = Vector3.zero;
				mapSprite.transform.localPosition = Vector3.zero;

				return;
			}

			//group present
			//colliders do not do anything
			rvoController.priority = 0f;

			// Followers do not pathfind; they move because the leader's transform is their parent.
			GetComponent<AIPathEnhanced>().enabled = false;
			GetComponent<RVOController>().enabled = false;

            //parent and positionning along the 4 first circles around leader
            gameObject.transform.SetParent(groupLeader.transform);
            transform.localPosition = Vector3.zero;

            Debug.Log("GetSiblingIndex " + gameObject.transform.GetSiblingIndex());
			// The slot comes from the sibling index under the leader. Index 1 gives an angle of
			// π/2 and, with radius 1, a sprite offset of (0, 0, 1); index 0 gives (1, 0, 0).
			float _angle = gameObject.transform.GetSiblingIndex() * Mathf.PI * 2f / maxFollower;

			Vector3 _newPos = new Vector3(Mathf.Cos(_angle) * followersRadius, 0f, Mathf.Sin(_angle) * followersRadius);

			planSprite.transform.localPosition = _newPos;
			mapSprite.transform.localPosition = _newPos;
		}

        /*auto exclude zone*/
		public static bool IsPointInAnyExcludeZone(Vector3 point, ReplikaGuide related)
        {
			// The related guide is skipped so that its own exclude zone never blocks its own
			// placement.
			foreach(var rg in liste)
			{
				if(rg != related)
				{
					if(rg.excludeZone.bounds.Contains(point))
					{
						return true;
					}
				}
			}
			return false;
		}

        /*auto grouping*/
        public bool IsGroupLeader()
        {
			return groupLeader == this;
		}

		#endregion

		#region custom functions
		//-------------------------------->
		/// <summary>
		/// Instantiate a ReplikaGuide from the prefab and set it up.
		/// </summary>
		public static ReplikaGuide CreateNew(string NOM, LyokoGuide _lg, LyokoGuerrier _lw = null)
		{
			Debug.Log("new ReplikaGuide " + NOM);
			// Setup returns the same component, so the instance can be created and configured in
			// one expression.
			return Instantiate(GameSceneData.instance.replikaGuidePrefab).GetComponent<ReplikaGuide>().Setup(NOM, _lg, _lw);
		}

		public static ReplikaGuide GetByLGuide(LyokoGuide _lg)
		{
			// Returns the first registered guide bound to that LyokoGuide, or null; entries that
			// Unity already destroyed are skipped by the null check.
			return liste.FirstOrDefault(rg => rg != null && rg.lg == _lg);
		}

		/// <summary>
		/// Create a ReplikaGuide instance.
		/// </summary>      
		public ReplikaGuide Setup(string NOM, LyokoGuide _lg, LyokoGuerrier _lw = null)
        {
            nom = NOM;
            // With a LyokoGuerrier the camp depends on its control status: any status other than
            // None makes it XANA with purple sprites. Otherwise it is JEREMIE, with yellow for
            // aelita and green for the rest, and a translation countdown starts.
            if (_lw != null)
            {
                //there is an existing LW behind the ReplikaGuide, can be J, F, A or X
                isLwControlledByXana = false;
                lg = _lg;
                lw = _lw;
                lgType = LgTypes.LyokoGuerrier;
                if (_lw.controle != XanaControlStatus.None)
                {
                    //xana
                    isLwControlledByXana = true;
                    camp = Camp.XANA;
					planSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
					mapSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
				}
                else
                {
                    //not xana
                    camp = Camp.JEREMIE;
                    if (_lw.character == CharacterBase.aelita)
                    {
						planSprite.color = ColorParameterList.instance.replikaGuideSpriteYellow;
						mapSprite.color = ColorParameterList.instance.replikaGuideSpriteYellow;
					} else
					{
						planSprite.color = ColorParameterList.instance.replikaGuideSpriteGreen;
						mapSprite.color = ColorParameterList.instance.replikaGuideSpriteGreen;
					}
                    // When the countdown completes, OnCountdownComplete detranslates the warrior
                    // whose name matches nom.
                    translationCountdown = CountdownUnit.CreateNew(NOM + "_TLS", null, () => OnCountdownComplete(), null, null, null);
                    translationCountdown.SetTimer(720f, false, true);
                    translationCountdown.Launch();

                    DangerLevelAlgorithm_TMap.instance.OnTranslateJeremyLw();
				}
				nomTraduit = _lw.nomTraduit;

			} else
            {
                //it is a monster lg
                lg = _lg;
                // Monsters are always XANA. IsTranslatedFromXanaTower can only be true here
                // through the name check, because lgType is Monstre, so only a guide named
                // kankrelat2D is coloured purple.
                lgType = LgTypes.Monstre;
                camp = Camp.XANA;
                nomTraduit = nom;
				if(IsTranslatedFromXanaTower())
                {
					planSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
					mapSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
				}else
                {
					planSprite.color = ColorParameterList.instance.replikaGuideSpriteRed;
					mapSprite.color = ColorParameterList.instance.replikaGuideSpriteRed;
				}

			}
			name = "ReplikaGuide " + nom;
			// The guide stays hidden until FirstTeleportTo activates and positions it.
			gameObject.SetActive(false);
			tep = maxTranslationEnergyPoints;

			//proper recast graph for replika factory
			seeker.graphMask = GraphMask.FromGraphName("RecastGraphFactory_Replika");

			//update UI
			ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.UpdateCounters();
			AutoSetSortingOrder();

			return this;
		}

        /// <summary>
        /// Actions done on ReplikaGuide destruction.
        /// </summary>
		public override void Detruire()
        {
			// Skips all teardown during application quit, because the singletons and UI it touches
			// may already be gone.
			if(VarG.isQuittingApplication) return;

            // Captured before any state changes: only non-Xana warriors take part in leadership
            // and danger-level bookkeeping.
            bool _isIntegreXanaOnDestroy = lgType == LgTypes.LyokoGuerrier && isLwControlledByXana == false;

            if (lg.battleProfile.inBattle)
			{
				lg.EndBattle(lg.idUnique);
			}

			translationCountdown?.Stop();

			Debug.Log("Destroy ReplikaGuide " + nom);
            if (_isIntegreXanaOnDestroy)
            {
                if (IsGroupLeader())
                {
                    // The leader slot is cleared before notifying the others, so the first JEREMIE
                    // guide reached becomes the new leader and the rest follow it. Guides that
                    // still target the dying leader are then pointed at the replacement.
                    groupLeader = null;
                    foreach (ReplikaGuide rg in liste.Where(_rg => _rg != this))
                    {
                        rg.OnLeaderDisappear();
                    }

                    if (!(groupLeader is null))
                        foreach (ReplikaGuide rg in liste.Where(_rg => _rg != this && _rg.objectif == this))
                            rg.SetObjectif(groupLeader);
                }
                DangerLevelAlgorithm_TMap.instance.OnDetranslateJeremyLw();
			}

			// Removed before the UI refresh so that portraits, counters and target arrays no
			// longer include this guide.
			liste.Remove(this);

            if(_isIntegreXanaOnDestroy)
            {
				ReplikaFactoryMap3D.instance.OnGroupCompositionChanged();
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdatePortraits();
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateLeaderOutline();
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.OnLeaderStateChanged();
			}

            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.targetArray.UpdateSelectableTargets();
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateArrayContent(-99);

			if(!(checkRoomCC is null))
			{
				StopCoroutine(checkRoomCC);
			}

            // Drops this guide from every other guide's proximity list so that none of them keeps
            // a reference to a destroyed object.
            foreach (ReplikaGuide rg in liste)
            {
                if (rg != this)
                {
                    rg.listeEntitiesProx.Remove(this);
                }
            }
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.UpdateCounters();
			Destroy(gameObject);
		}

        /// <summary>
        /// Set the factory level of the ReplikaGuide, and refresh the level displays if it is the group leader.
        /// </summary>
        public void SetFactoryLevel(int _f)
        {
            factoryLevel = _f;
            Debug.Log("Set " + nom + " factoryLevel " + _f);
            // Only the leader's level drives the plan and map level displays; followers just store
            // the value.
            if (!IsGroupLeader())
            {
                return;
            }
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.OnGroupLeaderLevelChanged();
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.OnGroupLeaderLevelChanged();
        }

        public void AutoSetSortingOrder()
        {
            // Enemy guides and allies are raised to order 6 once enemy signatures are located,
            // otherwise 0; the path line at 20 always draws above both.
            if (ReplikaFactoryElement.hasLocatedEnemySignatures)
            {
                planSprite.sortingOrder = 6;
                mapSprite.sortingOrder = 6;
            }
            else
            {
                planSprite.sortingOrder = 0;
                mapSprite.sortingOrder = 0;
            }
            pathDraw.sortingOrder = 20;
        }

        //----------------------->
        #region Update includes

        /// <summary>
        /// Update the room ReplikaGuide is inside of, if any.
        /// </summary>
        public void CheckRoom()
        {
            //update ReplikaGuide current room
            
            foreach(var r in ReplikaFactoryAsset.instance.GetAllRoomsFromLevel(factoryLevel))
            {
                // The first room on the current level whose bounds contain the position wins, and
                // the scan stops there.
                foreach(var md in r.bounds)
                {
                    if(md.bounds.Contains(transform.position))
                    {
                        OnEnterRoom(r);
                        return;
                    }
                }
            }
            // Leaving every room clears currentRoom directly, without calling OnEnterRoom.
            currentRoom = null;            
        }
		//------------------------<

        #endregion
        public void OnPathReached()
		{
		}
        #endregion
        #region Custom access
        /// <summary>
        /// Returns true if ReplikaGuide is inside a room, and room is locked.
        /// </summary>
        public bool IsInLockedRoom()
        {
            return currentRoom != null && currentRoom.IsLocked();
        }

		bool IsTranslatedFromXanaTower()
        {
            return camp == Camp.XANA && (lgType == LgTypes.LyokoGuerrier || nom == "kankrelat2D");
        }
        #endregion
        #region teleport and locate


        /// <summary>
        /// Clear all ReplikaGuides and the group leader.
        /// </summary>
        public static void RazALL()
        {
            // Only empties the registry and leader slot; the guide GameObjects themselves are not
            // destroyed here.
            liste.Clear();
            groupLeader = null;
			if(ReplikaFactoryMap3D.instance)
			   ReplikaFactoryMap3D.instance.OnGroupCompositionChanged();
		}

        public void TakeStairsOrElevator(ReplikaFactoryElement _destination)
        {
            // The leader also moves the camera to its warrior and sets the destination as the
            // group objectif, which SetObjectif passes on to the followers.
            if(IsGroupLeader())
            {
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.Hide();
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().FollowChara(lw.character);
				TeleportToElement(_destination);
				SetObjectif(_destination);
				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateDestinationDisplay();
			}else
            {
				TeleportToElement(_destination);
			}
		}

        /// <summary>
		/// Teleport ReplikaGuide to the nearest graph node of a ReplikaFactoryElement.
		/// </summary>     
		public void TeleportToElement(ReplikaFactoryElement _destination)
		{
			if (_destination is null)
			{
				MSG.AffCriticalInfo("trying to tp replikaGuide to empty destination");
				return;
			}

			// When the camera is following this guide, smoothing is turned off so the jump is not
			// animated, then turned back on after a delay below.
			if (IsGroupLeader())
			{
				if (ReplikaFactoryMap3D.instance.rtsCam._followTarget == transform)
					ReplikaFactoryMap3D.instance.rtsCam.Smoothing = false;
			}

            waitForTeleport = true;

			// With waitForTeleport set, this CheckAI call disables the AI before the transform is
			// moved.
			CheckAI();

			// Snaps to the nearest node of the active A* graph rather than to the element itself,
			// so the guide lands on walkable ground.
			GraphNode position = AstarPath.active.GetNearest(_destination.transform.position).node;
			gameObject.transform.position = (Vector3)position.position;

			SetFactoryLevel(_destination.factoryLevel);

			waitForTeleport = false;

			//check AI
			CheckAI();
			if (IsGroupLeader())
            {
				if (ReplikaFactoryMap3D.instance.rtsCam._followTarget == transform)
					ReplikaFactoryMap3D.instance.rtsCam.Smoothing = false;

				ReplikaFactoryMap3D.instance.rtsCam.DeferredSmoothingReenable();
			}

			// The new room is evaluated right away instead of waiting for the next LoopRoomCheck
			// tick.
			CheckRoom();
		}

		/// <summary>
		/// Use for initial teleportation. SetActive(true) and set parent. 
		/// </summary>
		public void FirstTeleportTo(ReplikaFactoryElement _destination = null)
        {
			gameObject.SetActive(true);
			transform.SetParent(VirtualWorld.AbstractWorldStage.instance.replikaFactory_parent.transform);

			waitForTeleport = true;
            CheckAI();
			// Placement waits until the end of the frame, after activation and reparenting have
			// taken effect.
			StartCoroutine(FinishingTeleportFirstTime());

			IEnumerator FinishingTeleportFirstTime()
            {
				yield return new WaitForEndOfFrame();
				ContinueFirstTeleport(_destination);
			}
		}
		void ContinueFirstTeleport(ReplikaFactoryElement _destination = null)
        {
			// With no destination, a follower spawns at its leader and becomes a follower. A
			// leader, or a guide with no leader, goes to the stairs element instead.
			if (_destination == null)
			{
				if (!IsGroupLeader() && !(groupLeader is null))
				{
					//teleport to an available groupLeader position
					_destination = groupLeader;
					SetAsFollower();
				}
				else
				{
					_destination = ReplikaFactoryAsset.instance.GetElementByType(ElementTypes.RK_Stairs, -99);
				}
			}

			if (ReplikaFactoryMap3D.instance.rtsCam._followTarget == transform)
				ReplikaFactoryMap3D.instance.rtsCam.Smoothing = false;

			// A guide that SetAsFollower already parented under a leader rides on the leader's
			// position, so the search for a free spot is skipped.
			if (!(transform.parent.GetComponent<ReplikaGuide>() is null))
			{
				FinishFirstTeleport();
				return;
			}
			GraphNode position = VarG.replikaParam.GetReplikaFactory_RecastGraph().GetNearest(_destination.transform.position).node;

			//the offset list contains all test position around the guide destination. Useful to slightly change tp position when collisions
			foreach (Vector3 off in VirtTargetConfig.offsetList)
			{
				// Each candidate casts from 10 units above the offset node position straight down
				// over 15 units. A miss moves on to the next offset. A hit is rejected when it is
				// on a factory element or inside another guide's exclude zone, and the first hit
				// that passes both checks is used.
				Ray ray = new Ray((Vector3)position.position + off + 10 * Vector3.up, Vector3.down);
				if (Physics.Raycast(ray, out RaycastHit hit, 15f))
				{
					if (hit.transform.GetComponent<ReplikaFactoryElement>() is not null)
					{
						Debug.Log("guide detected, can't put " + nom + " over a factoryElement");
						Debug.DrawLine(hit.point + 10 * Vector3.up, hit.point, Color.magenta, 3f);
						continue;
					}
					if (IsPointInAnyExcludeZone(hit.point, this))
					{
						Debug.Log("guide detected, can't put " + nom + " on same location");
						Debug.DrawLine(hit.point + 10 * Vector3.up, hit.point, Color.magenta, 3f);
						continue;
					}

					Debug.DrawLine(hit.point + 10 * Vector3.up, hit.point, Color.green, 3f);

					Debug.Log("guide teleport " + nom + " destination is OK");
					gameObject.transform.position = hit.point;

					FinishFirstTeleport();

					return;
				}
			}
			MSG.AffDebugInfo("couldn't find proper location to spawn replikaGuide " + nom);
			//last chance mode, insert replika into pos, but proper nav is unknown, inconsistent
			gameObject.transform.position = (Vector3)position.position;

			FinishFirstTeleport();

			void FinishFirstTeleport()
			{
				// Final step of the first placement: releases the teleport flag, starts room
				// polling, and enables AI according to CheckAI.
				SetFactoryLevel(_destination.factoryLevel);
				ReplikaFactoryMap3D.instance.rtsCam.DeferredSmoothingReenable();

				waitForTeleport = false;
				checkRoomCC = StartCoroutine(LoopRoomCheck());

				CheckRoom();
				CheckAI();
				// Only JEREMIE guides run the proximity recall loop. A follower that arrives while
				// the leader is fighting is added to the leader's current combat scene.
				if (camp == Camp.JEREMIE)
				{
					StartCoroutine(CheckProxLoop());
					if (!IsGroupLeader() && !(groupLeader is null) && groupLeader.lg.battleProfile.inBattle)
					{
						groupLeader.lg.battleProfile.currentCombatScene.AddBattleGuide(lg, true);
					}
				}
			}
		}
        #endregion

		public static void LocateAll()
        {
			foreach(ReplikaGuide rk in liste)
			{
				rk.AutoSetSortingOrder();
			}
		}
		#region events callback
		public void OnCountdownComplete()
        {
			LyokoGuerrier.GetByName(nom).Detranslater(DetranslationType.COUNTDOWN_LIMIT);
		}

        /// <summary>
        /// Called on every remaining guide when the leader is destroyed. Without forcing, the first
        /// JEREMIE guide to run it takes the empty slot and the later ones become its followers.
        /// </summary>
        public void OnLeaderDisappear()
        {
			SetAsLeaderOrFollower(false);
		}

        public void OnStartBattle()
        {
            Debug.Log("OnStartBattle " + nomTraduit);
            // A leader starting a battle makes every JEREMIE guide recheck its AI, which stops the
            // whole group. A follower rechecks only itself.
            if (IsGroupLeader())
            {
				ReplikaGuide.OnLeaderStartsBattle();                
            } else
            {
				CheckAI();
            }
        }

        public void OnEnterRoom(ReplikaFactoryRoom _room)
        {
            // Returns early for the same room, so monsters are ordered to attack only when the
            // room actually changes.
            if (currentRoom == _room)
                return;
            currentRoom = _room;
            if (currentRoom == null)
                return;

            // Only the JEREMIE leader that is a warrior triggers the room's monsters; followers
            // and XANA guides just record the room.
            if(lgType != LgTypes.LyokoGuerrier || camp != Camp.JEREMIE || !IsGroupLeader())
            {
                return;
            }
            if(_room.mainElement != null)
                Debug.Log(nom + " on enter room " + _room.mainElement.elementType);
            _room.OrderMonstersInsideToAttack(this);
        }

        /// <summary>
        /// Referenced onBattleEnd, ~LOBJ equivalent.
        /// </summary>
        public void OnBattleEnd()
        {
			CheckAI();
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateBattleButton();
            Debug.Log(nom + " -> Check OnLeaderStateChanged");
			// The call-to-action is refreshed only by the leader, or by any JEREMIE guide when
			// there is no leader. Every other JEREMIE guide then rechecks its AI, so followers
			// stay off and the leader can resume moving.
			if(camp == Camp.JEREMIE)
            {
				if (groupLeader is null || IsGroupLeader())
				{
					ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.OnLeaderStateChanged();
				}
			}

            foreach(var rg in liste)
            {
				if(rg != this && rg.camp == Camp.JEREMIE)
				{
					rg.CheckAI();
				}
			}
		}

		public static void OnLeaderStartsBattle()
        {
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.OnLeaderStateChanged();

			foreach(ReplikaGuide rg in liste.Where(_rg => _rg.camp == Camp.JEREMIE))
			{
				rg.CheckAI();
			}
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdateBattleButton();
        }
		#endregion

        public void SetObjectif(ReplikaFactoryElement a = null)
		{
			// Ignored during a restart or while this guide is in battle; in both cases objectif
			// and destination stay unchanged.
			if(RAZ.restarting)
			{
				return;
			}
			if(lg.battleProfile.inBattle)
			{
				return;
			}
			objectif = a;

            //set destination
            if (a is null)
            {
				AI.SetDestination(null);
			}
			else
			{
                // If the target sits behind a locked room door, the guide heads to the door's
                // entrance position instead of the target itself.
                if(a.cached_relatedRoomDoor != null)
                {
					if(a.cached_relatedRoomDoor.IsLocked())
					{
						//goto door instead
						AI.SetDestination(a.cached_relatedRoomDoor.entrancePos);
					}else
                    {
						AI.SetDestination(a.gameObject.transform);

					}
                }else
                {
					AI.SetDestination(a.gameObject.transform);

				}
				// Security doors use their own end-reach distance, and every other element type
				// uses the standard one.
				AI.Set_EndReachDistance(a.elementType == ElementTypes.RK_SecurityDoor ? ReplikaFactoryElement.endReachDistanceDoor : ReplikaFactoryElement.endReachDistance);
			}


            // The leader repeats the call for each other JEREMIE guide. Those calls do not recurse
            // further, because those guides are not the leader.
            if(IsGroupLeader()) //update all group destination
            {
				foreach(var rg in liste.Where(_rg => _rg.camp == Camp.JEREMIE && _rg != this))
				{
					rg.SetObjectif(a);
				}

				ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateDestinationDisplay();

			}
        }

        #region Translation TEP and TimeKeeper
        public void OperateTEP(int _a)
        {
			if(_a < 0)
            {
				Debug.Log("remove " + _a + " etp from " + nom);
			}else
            {
				Debug.Log("add " + _a + " etp to " + nom);
			}

			// Clamped after adding the change: with tep 2 and a change of -5 the result is 0, and
			// with tep 8 and a change of +3 it is 9.
			tep = Mathf.Clamp(tep + _a, 0, maxTranslationEnergyPoints);
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.OnTEPchanged();

			// Reaching zero detranslates the warrior only outside battle; a guide at 0 that is in
			// battle is left as it is here.
			if(!lg.battleProfile.inBattle)
			{
				if(tep <= 0)
				{
					lw.Detranslater(DetranslationType.DEATH_IN_FACTORY);
				}
			}
		}

        public void SetTEP(int _b)
        {
            if (!tep.Equals(_b))
            {
                tep = _b;
            }
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.UpdatePortraitsPoints();
        }
		#endregion
		#region check functions
		//------------------>
		/// <summary>
		/// Check AI activation for ReplikaGuide.
		/// </summary>
		public void CheckAI()
        {
            // Order of rules: being in battle always disables the AI. A XANA guide runs unless it
            // is mid-teleport. Every other guide runs only if it is the leader, is not
            // teleporting, and the leader is not in battle, so followers never pathfind.
            if (lg.battleProfile.inBattle == true)
            {
                AI.enabled = false;
            }
            else
            {
                if(camp == Camp.XANA)
                {
                    if(waitForTeleport == false)
                    {
                        AI.enabled = true;
                    }else
                    {
                        AI.enabled = false;
                    }
                    return;
                }

                if(IsGroupLeader() == false || waitForTeleport == true || (!(groupLeader is null) && groupLeader.lg.battleProfile.inBattle == true))
				{
                    AI.enabled = false;                    
				}
                else
                {
                    AI.enabled = true;
                }
            }
        }

        public IEnumerator LoopRoomCheck()
        {
            // Polls every half second for as long as the guide exists, and skips the room check
            // while the RVO controller is locked.
            while (this != null)
            {
                yield return new WaitForSeconds(0.5f);
                if (rvoController.locked == false)
                {
                    CheckRoom();
                }
            }
        }


		public IEnumerator CheckProxLoop()
        {
			//auto recall function
			while (enabled)
			{
				// Every half second, asks the call-to-action for a recall when the leader is
				// RVO-locked, not in battle, and has nearby entities; the loop ends once the
				// component is disabled.
				if (rvoController.locked && IsGroupLeader() && lg.battleProfile.inBattle == false && listeEntitiesProx.Count > 0)
				{
					ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.TryRecall();
				}
				yield return new WaitForSeconds(0.5f);
			}
		}

		#endregion
	}
}
