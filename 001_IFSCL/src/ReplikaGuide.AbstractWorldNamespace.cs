/*
 * A Unity component that stands in for a translated persona or monster as a marker on the replika
 * factory map and plan. All instances share a static registry and a single static group leader.
 * CreateNew instantiates the prefab and Setup fills it and deactivates it; FirstTeleportTo then
 * activates and places it, and SetAsLeaderOrFollower runs after spawn. The leader walks with its
 * own AI and pushes each objective to the other Jeremie-camp guides, which are parented under it
 * in a ring. Battle start and end, teleports and destruction re-run CheckAI and leadership, then
 * refresh the map and plan through ProgramsBridge callbacks.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IFSCL.Database;
using IFSCL.VirtualWorld;
using Pathfinding;
using Pathfinding.RVO;
using LanvoVo;
using Sirenix.OdinInspector;
using IFSCL.RealWorld;
using IFSCL.Programs;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Serialization;

namespace IFSCL. AbstractWorld
{
  /// <summary>
  /// since the actual vLw isn't instantiated, and only a data (Lwk) of it is available,
  /// we'll use another dummy to show his status in the stage/replika factory
  /// </summary>
  public class ReplikaGuide : ReplikaFactoryElement
  {
    /// <summary>
    /// Upper bound for the clamp in OperateTEP; Setup also resets tep to this same value of 9.
    /// </summary>
    public const int maxTranslationEnergyPoints = 9;

    ///<summary>
    ///keep static list of ReplikaGuides in order to be able to affect or swap all of them 
    /// </summary>
    public static List<ReplikaGuide> liste = new List<ReplikaGuide>();

    /// <summary>
    /// Only Jeremie-camp guides can take this role, because SetAsLeaderOrFollower returns early for
    /// the other camps. RazALL clears it, and so does Detruire when the leader is destroyed.
    /// </summary>
    public static ReplikaGuide groupLeader;

    public LyokoGuerrier lw; //persona
    public IFSCL.VirtualWorld.LyokoGuide lg;

    /// <summary>
    /// The current destination element. A follower copies its leader's objective, and a leader
    /// passes every new objective on through SetObjectif.
    /// </summary>
    public ReplikaFactoryElement objectif; //target
    public LgTypes lgType;
    /// <summary>
    /// Set to true when the persona's controle is anything but LGcontrol.NONE; such a guide joins
    /// the XANA camp.
    /// </summary>
    public bool isLwControlledByXana;

    /// <summary>
    /// CheckAI switches this on or off depending on leadership, teleport state and battle state.
    /// </summary>
    public AIPathEnhanced AI;
    /// <summary>
    /// Created only in Setup's Jeremie branch, so it stays null for monsters and for
    /// Xana-controlled personas.
    /// </summary>
    public CountdownUnit CU_Translation;

    public RVOController rvoController; //obstacles evitement
    public LineRenderer pathDraw; //path line drawing
    public Seeker seeker; //path line calculation
    /// <summary>
    /// IsPointInAnyExcludeZone reads these bounds so that other guides are not spawned on top of
    /// this one.
    /// </summary>
    public MeshRenderer excludeZone;

    public Camp camp = Camp.NONE;
    /// <summary>
    /// OperateTEP keeps this in 0..9 and detranslates the persona at 0 when it is not in battle.
    /// SetTEP assigns it with no clamp.
    /// </summary>
    public int tep = 9; //replikaguide translation energy point
    /// <summary>
    /// CheckProxLoop uses a non-empty set to request the recall call-to-action. Detruire removes
    /// the destroyed guide from every other guide's set.
    /// </summary>
    [System.NonSerialized] public readonly HashSet<ReplikaFactoryElement> listeEntitiesProx = new HashSet<ReplikaFactoryElement>();

    /// <summary>
    /// Unity loads data serialized under the name "towerOriginUnivID" into this field. The value -1
    /// means no origin tower, and Detruire sets it back to -1.
    /// </summary>
    [FormerlySerializedAs("towerOriginUnivID")]
    public int xanaTowerOriginUnivID = -1;

    /// <summary>
    /// OnEnterRoom sets this, and OnTriggerExit clears it only when the collider left is the same
    /// room's "bounds" collider.
    /// </summary>
    public ReplikaFactoryRoom currentRoom;

    public bool isBeingDestroyed;

    public ReplikaFactoryElement lastRkCollided;

    /// <summary>
    /// Followers sit on a circle split into this many steps. Sibling index i gives the angle
    /// i·2π/4, so consecutive indices are 90° apart.
    /// </summary>
    private const int maxFollower = 4;
    /// <summary>
    /// Radius of the follower ring, in the leader's local space.
    /// </summary>
    private const float followersRadius = 1.0f;

    /// <summary>
    /// These coroutine handles are stored so that Detruire can stop the loops before the object is
    /// destroyed.
    /// </summary>
    Coroutine checkRoomCC;
    Coroutine checkProxLoopCC;
    Coroutine waitCC;

    /// <summary>
    /// CheckAI turns the AI off while this is true, during FirstTeleportTo and TeleportToElement.
    /// </summary>
    bool waitForTeleport;

    void Start()
    {
      // Start runs only after the object is first active. Setup deactivates it, so a guide joins
      // liste only once FirstTeleportTo activates it.
      liste.Add(this);
      pathDraw.gameObject.SetActive(false);
      factoryLevel = 0;
    }

    public void SetTEP(int _b)
    {
      // Unlike OperateTEP, this does no clamping and no detranslation check. The portrait refresh
      // fires even when the value is unchanged.
      if (!tep.Equals(_b))
        tep = _b;

      ProgramsBridge.replikaFactoryMapUpdatePortraitsPoints?.Invoke();
    }

    public static ReplikaGuide GetByLGuide(IFSCL.VirtualWorld.LyokoGuide _lg)
    {
      // Linear search that returns the first registered guide bound to _lg, or null. Null entries,
      // such as destroyed objects, are skipped.
      return
        ReplikaGuide
          .liste
          .FirstOrDefault(rg =>
            rg != null
            && rg.lg == _lg
          );
    }

    /// <summary>
    ///  Create a clone of LyokoGuide, with a limited content 
    /// </summary>
    /// <param name="NOM"></param>
    /// <param name="_lg"></param>
    /// <param name="_lw">if controlled by Xana : pass xanalw object, else, the lw counterpart</param>
    /// <param name="_towerOriginUnivID"></param>
    /// <returns></returns>
    public static ReplikaGuide CreateNew(string NOM, IFSCL.VirtualWorld.LyokoGuide _lg, LyokoGuerrier _lw = null, int _towerOriginUnivID = -1)
    {
      // Instantiates the scene's prefab, and Setup returns this same component so that the caller
      // gets the configured instance.
      ReplikaGuide rg = GameObject.Instantiate(GameSceneData.instance.replikaGuidePrefab).GetComponent<ReplikaGuide>();

      DebugLogList.LogLyokoGuides(NOM, "new ReplikaGuide", rg.gameObject);

      return
        rg.Setup(NOM, _lg, _lw, _towerOriginUnivID);
    }

    public ReplikaGuide Setup(string NOM, IFSCL.VirtualWorld.LyokoGuide _lg, LyokoGuerrier _lw = null,
      int _towerOriginUnivID = -1)
    {
      nom = NOM;

      // A persona argument makes this a LyokoGuerrier guide. Without one, the guide is a Xana
      // monster.
      if (_lw != null)
      {
        isLwControlledByXana = false;

        lg = _lg;
        lw = _lw;

        lgType = LgTypes.LyokoGuerrier;

        if (_lw.controle != LGcontrol.NONE)
        {
          isLwControlledByXana = true;

          camp = Camp.XANA;
          planSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
          mapSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
        }
        else
        {
          camp = Camp.JEREMIE;

          if (_lw.character == CharacterBase.aelita)
          {
            planSprite.color = ColorParameterList.instance.replikaGuideSpriteYellow;
            mapSprite.color = ColorParameterList.instance.replikaGuideSpriteYellow;
          }
          else
          {
            planSprite.color = ColorParameterList.instance.replikaGuideSpriteGreen;
            mapSprite.color = ColorParameterList.instance.replikaGuideSpriteGreen;
          }


          // The base limit is 12*60 = 720 seconds, and when translation time has been hacked the
          // current boost value is added to it. When the timer completes, OnCountdownComplete
          // detranslates the persona.
          CU_Translation = CountdownUnit.CreateNew(NOM + "_TLS",
            OnCountdownComplete
          );

          if (VarG.replikaParam.superc.hasHackedTranslationTime)
            CU_Translation.SetTimer(12 * 60 + GameBalanceREF.GetByEnum(GameBalanceType.translationTimeBoost).GetCurrentValue());
          else
            CU_Translation.SetTimer(12 * 60);

          CU_Translation.Launch();

          // Only a Jeremie persona changes the danger level here. Detruire calls the matching
          // OnDetranslateJeremyLw.
          DangerLevelAlgorithm_TMap.instance.OnTranslateJeremyLw();
        }

        nomTraduit = _lw.nomTraduit;
      }
      else
      {
        lg = _lg;

        lgType = LgTypes.Monstre;
        camp = Camp.XANA;

        nomTraduit = nom;

        // At this point camp is already XANA, so the purple colour applies only to a monster whose
        // nom equals Lex.kankrelat2D.ToString().
        if (IsTranslatedFromXanaTower())
        {
          planSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
          mapSprite.color = ColorParameterList.instance.replikaGuideSpritePurple;
        }
        else
        {
          planSprite.color = ColorParameterList.instance.replikaGuideSpriteRed;
          mapSprite.color = ColorParameterList.instance.replikaGuideSpriteRed;
        }
      }
      xanaTowerOriginUnivID = _towerOriginUnivID;
      name = "replikaGuide_" + nom;

      // The guide stays hidden and unregistered until FirstTeleportTo activates it.
      gameObject.SetActive(false);

      tep = 9;
      // Limits path searches to the factory's recast graph so that this guide does not plan paths
      // on other graphs.
      seeker.graphMask = GraphMask.FromGraphName("RecastGraphFactory_Replika");

      ProgramsBridge.replikaFactoryPlanUpdateCounters?.Invoke();

      xanaTowerOriginUnivID = _towerOriginUnivID;


      AutoSetSortingOrder();


      return this;
    }

    /// <summary>
    /// Returns true for every XANA-camp persona, true for a XANA monster only when its name matches
    /// kankrelat2D, and false for the Jeremie camp.
    /// </summary>
    bool IsTranslatedFromXanaTower()
    {
      if (camp == Camp.XANA)
      {
        if (lgType != LgTypes.LyokoGuerrier)
         return nom == Lex.kankrelat2D.ToString();

        return true;
      }

      return false;
    }


    public void DrawPath()
    {
      // With no current path the line is left as it is. Otherwise every vectorPath point is copied
      // into the LineRenderer in order.
      if (seeker.GetCurrentPath() != null)
      {
        pathDraw.gameObject.SetActive(true);

        pathDraw.positionCount = seeker.GetCurrentPath().vectorPath.Count;
        for (int i = 0; i < seeker.GetCurrentPath().vectorPath.Count; i++)
        {
          pathDraw.SetPosition(i, seeker.GetCurrentPath().vectorPath[i]);
        }
      }
    }

    /// <summary>
    /// Adds time only while the countdown runs, keeping the remaining seconds as the base.
    /// </summary>
    public void AddCountdownTime(float additionalSec)
    { 
      float secs = CU_Translation.GetTotalSecondsLeft();
      if (CU_Translation.IsRunning())
        CU_Translation.SetTimer(secs + additionalSec, false);
    }

    /// <summary>
    /// Subtracts 2 minutes when more than 120 seconds remain, so 300 becomes 180. At 120 or less it
    /// ends the countdown at once, so 90 goes straight to EndAll.
    /// </summary>
    public void DBG_ReduceCountdown()
    {
      float secs = CU_Translation.GetTotalSecondsLeft();

      if (secs > 120)
        CU_Translation.SetTimer(secs - 120, false);
      else
      {
        CU_Translation.EndAll(true);
      }
    }

    /// <summary>
    /// Empties the registry and leader reference without destroying any guide objects, then
    /// refreshes the 3D map's group display if that map exists.
    /// </summary>
    public static void RazALL()
    {
      liste.Clear();
      groupLeader = null;
      if (ReplikaFactoryMap3D.instance)
        ReplikaFactoryMap3D.instance.OnGroupCompositionChanged();
    }

    /// <summary>
    /// Polls every half second for as long as the component is enabled. Only an idle leader that is
    /// not in battle, whose RVO controller is locked and which has any nearby entity, asks for the
    /// recall call-to-action.
    /// </summary>
    public IEnumerator CheckProxLoop()
    {
      while (enabled)
      {
        if (rvoController.locked && IsGroupLeader() && !lg.battleProfile.inBattle)
        {
          if (listeEntitiesProx.Count > 0)
            ProgramsBridge.replikaFactoryMapCallToActionTryRecall?.Invoke();
        }

        yield return new WaitForSeconds(0.5f);
      }
    }


    public void OnTriggerExit(Collider other)
    {
      // The outer null check guards the room comparison. Leaving a different room's bounds does
      // not clear currentRoom.
      if (currentRoom != null)

        if (other.name == "bounds" && currentRoom == other.gameObject.GetComponentInParent<ReplikaFactoryRoom>())
        {
          if (currentRoom.mainElement != null)
            Debug.Log(nom + " on exit room " + currentRoom.mainElement.elementType);

          currentRoom = null;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
      // Entering a room's "bounds" collider moves the guide into that room. Touching another
      // ReplikaGuide stops handling there.
      if (other.gameObject.GetComponentInParent<ReplikaFactoryRoom>() && other.name == "bounds")
        OnEnterRoom(other.gameObject.GetComponentInParent<ReplikaFactoryRoom>());
      else
      {
        ReplikaGuide rk;
        if (other.gameObject.TryGetComponent(out rk))
        {
          return;
        }

        ReplikaFactoryDoor rfd;
        other.gameObject.TryGetComponent(out rfd);
        }
    }

    public void OnEnterRoom(ReplikaFactoryRoom _room)
    {
      // Re-entering the same room is ignored, so the room's leader hook fires only once for each
      // entry.
      if (currentRoom == _room)
        return;

      currentRoom = _room;

      if (currentRoom == null) return;

      // Every guide records its room, but only the Jeremie persona that leads the group notifies
      // the room.
      if (lgType != LgTypes.LyokoGuerrier || camp != Camp.JEREMIE) return;

      if (!IsGroupLeader()) return;

      _room.OnLeaderEnter(this);
    }

    public void OperateTEP(int _a)
    {
      if (_a < 0)
        Debug.Log("remove " + _a + " etp from " + nom);
      else
        Debug.Log("add " + _a + " etp to " + nom);

      // Clamped into 0..9, so with tep 2 and _a -5 the result is 0, and with tep 8 and _a +3 the
      // result is 9.
      tep = Mathf.Clamp(tep + _a, 0, maxTranslationEnergyPoints);

      ProgramsBridge.replikaFactoryMapOnTEPchanged?.Invoke();

      // A guide reaching 0 in battle is not detranslated here. The check only happens on the next
      // change outside battle.
      if (!lg.battleProfile.inBattle)
      {
        if (tep <= 0)
        {
          lw.Detranslater(DetranslationType.DEATH_IN_FACTORY);
        }
      }
    }

    //always called after spawn
    public void SetAsLeaderOrFollower(bool forceAsNewLeader = false)
    {
      // Non-Jeremie guides get an RVO priority of 0.5 and keep their own AI; they never join the
      // leader group.
      if (camp != Camp.JEREMIE)
      {
        rvoController.priority = 0.5f;

        return;
      }

      // The old leader is kept so that guides aimed at it can be redirected to the new leader
      // below.
      ReplikaGuide old_leader = groupLeader;

      if (groupLeader == null || forceAsNewLeader)
      {
        groupLeader = this;

        // The leader gets 0.7, above XANA guides at 0.5 and followers at 0.0, in the RVO
        // controller's priority setting.
        rvoController.priority = 0.7f;

        GetComponent<AIPathEnhanced>().enabled = true;
        GetComponent<RVOController>().enabled = true;

        planSprite.transform.localPosition = Vector3.zero;
        mapSprite.transform.localPosition = Vector3.zero;

        //setup parenting
        transform.SetParent(IFSCL.VirtualWorld.AbstractWorldStage.instance.parent_replikaFactory.transform);

        ReplikaFactoryMap3D.instance.OnGroupCompositionChanged();

        //affectation to followers
        foreach (ReplikaGuide rk in ReplikaGuide.liste)
        {
          // Every other Jeremie guide becomes a follower under the new leader. Any guide, of
          // either camp, that was targeting the old leader now targets the new one.
          if (rk.camp == Camp.JEREMIE && rk != this)
            rk.SetAsFollower();

          if (rk.objectif == old_leader && old_leader != null && groupLeader != null)
            rk.SetObjectif(groupLeader);
        }
      }
      else
        SetAsFollower();

      ProgramsBridge.replikaFactoryMapUpdatePortraits?.Invoke();
      ProgramsBridge.replikaFactoryMapCallToActionOnLeaderStateChanged?.Invoke();

      ProgramsBridge.replikaFactoryPlanUpdateSelectableTargets?.Invoke();

      ProgramsBridge.replikaFactoryMapUpdateArrayContent?.Invoke();
    }

    public void SetAsFollower()
    {
      if (groupLeader == null) //if leader yet not spawned
        SetObjectif(this); //keep stupid
      else
        SetObjectif(groupLeader.objectif);

      if (groupLeader == null)
      {
        rvoController.priority = 0.5f;

        GetComponent<AIPathEnhanced>().enabled = true;
        GetComponent<RVOController>().enabled = true;

        //without leader, reset sprites, as temporary leader
        planSprite.transform.localPosition = Vector3.zero;
        mapSprite.transform.localPosition = Vector3.zero;
      }
      else
      {
        rvoController.priority = 0.0f;

        GetComponent<AIPathEnhanced>().enabled = false;
        GetComponent<RVOController>().enabled = false;

        //setup parenting
        gameObject.transform.SetParent(groupLeader.transform);
        transform.localPosition = Vector3.zero;

        Debug.Log("GetSiblingIndex " + gameObject.transform.GetSiblingIndex());

        // The angle comes from the index among all of the leader's children. Index 1 gives π/2,
        // which puts the offset at (0,0,1); index 4 wraps back onto index 0's spot.
        float angle = gameObject.transform.GetSiblingIndex() * Mathf.PI * 2 / maxFollower;
        Vector3 fPos = new Vector3(Mathf.Cos(angle) * followersRadius, 0, Mathf.Sin(angle) * followersRadius);
        planSprite.transform.localPosition = fPos;
        mapSprite.transform.localPosition = fPos;
      }
    }

    public void OnLeaderDisappear()
    {
      // Re-runs the leadership choice. Once groupLeader is null, the first Jeremie guide to call
      // this becomes leader and the others become followers.
      SetAsLeaderOrFollower();
    }

    public override void Detruire()
    {
      // When the application is quitting, no cleanup runs and the object is not destroyed here.
      if (VarG.isQuittingApplication) return;

      isBeingDestroyed = true;

      Debug.Log("DetruireReplikaGuide " + nomTraduit, gameObject);

      if (waitCC != null)
        StopCoroutine(waitCC);

      if (checkProxLoopCC != null)
        StopCoroutine(checkProxLoopCC);

      
      // Captured before any state changes, because it decides both the leadership handover and the
      // UI refresh further down.
      bool wasJeremyLw = lgType == LgTypes.LyokoGuerrier && !isLwControlledByXana;

      // A guide in battle is eliminated from its battle and its battle profile is closed before
      // the guide goes away.
      if (lg.battleProfile.inBattle)
      {
        lg.GetBattleGuide()?.Eliminate();
        lg.battleProfile.OnBattleEnd();
      }

      if (CU_Translation != null)
        CU_Translation.Stop();

      if (wasJeremyLw)
      {
        if (IsGroupLeader())
        {
          // Clearing the leader first lets the first remaining Jeremie guide's OnLeaderDisappear
          // claim leadership, while the guide being destroyed is still in liste.
          ReplikaGuide.groupLeader = null;

          foreach (var rf in
            ReplikaGuide.liste.Where(_rg => _rg != this))
          {
            rf.OnLeaderDisappear();
          }

          // Guides still aimed at the departing guide are pointed at the new leader.
          if (ReplikaGuide.groupLeader != null)
            foreach (var rk in ReplikaGuide.liste.Where(_rg => _rg != this && _rg.objectif == this))
              rk.SetObjectif(ReplikaGuide.groupLeader);
        }
        DangerLevelAlgorithm_TMap.instance.OnDetranslateJeremyLw();
      }
      

      // Removal happens after the handover and before the UI refresh, so the refreshed views no
      // longer list this guide.
      ReplikaGuide.liste.Remove(this);
      Debug.Log("ReplikaGuide " + nomTraduit + " removedFromListe", gameObject);
      

      if (wasJeremyLw)
      {
        ReplikaFactoryMap3D.instance.OnGroupCompositionChanged();
        ProgramsBridge.replikaFactoryMapUpdatePortraits?.Invoke();
        ProgramsBridge.replikaFactoryMapUpdateLeaderOutline?.Invoke();
        ProgramsBridge.replikaFactoryMapCallToActionOnLeaderStateChanged?.Invoke();
      }

      ProgramsBridge.replikaFactoryPlanUpdateSelectableTargets?.Invoke();
      ProgramsBridge.replikaFactoryMapUpdateArrayContent?.Invoke();

      if (checkRoomCC != null)
      {
        StopCoroutine(checkRoomCC);
      }

      // No surviving guide keeps this one in its proximity set, so CheckProxLoop cannot count it
      // after destruction.
      foreach (var rf in
        liste.Where(_rg => _rg != this))
      {
        rf.listeEntitiesProx.Remove(this);
      }

      ProgramsBridge.replikaFactoryPlanUpdateCounters?.Invoke();
      xanaTowerOriginUnivID = -1;

      Debug.Log("DetruireReplikaGuide StepFinal " + nomTraduit, gameObject);
      Destroy(gameObject);
    }

    public void OnStartBattle()
    {
      Debug.Log("OnStartBattle " + nomTraduit);

      // A leader entering battle rechecks AI for every Jeremie guide. A non-leader rechecks only
      // itself.
      if (IsGroupLeader())
        OnLeaderStartsBattle();
      else
        CheckAI();
    }

    public static void OnLeaderStartsBattle()
    {
      ProgramsBridge.replikaFactoryMapCallToActionOnLeaderStateChanged?.Invoke();

      foreach (ReplikaGuide rk in
        liste.Where(_rg =>
          _rg != null
          && _rg.camp == Camp.JEREMIE
          ))
        rk.CheckAI();

      ProgramsBridge.replikaFactoryMapUpdateBattleButton?.Invoke();
    }

    public static void OnBattleEnd()
    {
      ProgramsBridge.replikaFactoryMapUpdateBattleButton?.Invoke();
      ProgramsBridge.replikaFactoryMapCallToActionOnLeaderStateChanged?.Invoke();

      foreach (ReplikaGuide rk in
        liste.Where(_rg =>
          _rg != null
          && _rg.camp == Camp.JEREMIE
        ))
        rk.CheckAI();
    }

    public bool IsGroupLeader()
    {
      return groupLeader == this;
    }

    public void CheckAI()
    {
      // A XANA guide pauses only during a teleport or its own battle. A Jeremie guide moves only
      // as leader, when neither it nor the leader is fighting.
      if (camp == Camp.XANA)
      {
        if (waitForTeleport || lg.battleProfile.inBattle)
          AI.enabled = false;
        else
          AI.enabled = true;
      }
      else //rg jeremy
      {
        if (!IsGroupLeader() || waitForTeleport || lg.battleProfile.inBattle || groupLeader != null && groupLeader.lg.battleProfile.inBattle)
          AI.enabled = false;
        else
          AI.enabled = true;
      }
    }

    public void OnCountdownComplete()
    {
      // Looks up the persona by nom rather than through the lw field and detranslates it for
      // running out of time.
      LyokoGuerrier.GetByName(nom).Detranslater(DetranslationType.COUNTDOWN_LIMIT);
    }

    public void SetObjectif(ReplikaFactoryElement a = null)
    {
      // Objectives are ignored during a restart or while this guide is in battle, so followers in
      // battle keep their old objective.
      if (RAZ.isRestarting) return;
      if (lg.battleProfile.inBattle) return;

      objectif = a;

      if (a == null)
        AI.SetDestination(null);
      else
      {
        // Behind a locked door, the guide goes to the door's interior position when already in
        // that door's room, and otherwise to its entrance position.
        if (a.cached_relatedRoomDoor != null && a.cached_relatedRoomDoor.IsLocked())
        {
          if (currentRoom != null && currentRoom.door == a.cached_relatedRoomDoor)
          {
            AI.SetDestination(a.cached_relatedRoomDoor.interiorPos);
          }
          else
            AI.SetDestination(a.cached_relatedRoomDoor.entrancePos);
        }
        else
          AI.SetDestination(a.gameObject.transform);

        // Door elements use endReachDistanceDoor as their stopping distance; all other elements
        // use endReachDistance.
        AI.Set_EndReachDistance(a.elementType == ElementTypes.Porte ? endReachDistanceDoor : endReachDistance);
      }

      if (IsGroupLeader())
      {
        // The leader passes the objective to every other Jeremie guide. The recursion stops there
        // because those guides are not the leader.
        foreach (ReplikaGuide rg in liste.Where(_rg =>
          _rg.camp == Camp.JEREMIE
          && _rg != this))
        { 
          rg.SetObjectif(a);
        }

        ProgramsBridge.replikaFactoryMapUpdateDestinationDisplay?.Invoke();
      }
    }

    public static bool IsPointInAnyExcludeZone(Vector3 point, ReplikaGuide related) //doing a for on 4 elements is fine
    {
      // Checks the exclude zone of every registered guide other than related; a null related
      // checks them all.
      foreach (ReplikaGuide rg_ in liste)
      {
        if (rg_ != related)
          if (rg_.excludeZone.bounds.Contains(point))
            return true;
      }

      return false;
    }

    public void FirstTeleportTo(ReplikaFactoryElement _destination = null)
    {
      // Activation triggers Start on the first spawn, which is when the guide joins liste.
      gameObject.SetActive(true);
      transform.SetParent(IFSCL.VirtualWorld.AbstractWorldStage.instance.parent_replikaFactory.transform);

      // The AI stays off until Complete in ContinueFirstTeleport clears waitForTeleport.
      waitForTeleport = true;
      CheckAI();

      waitCC = StartCoroutine(C_FirstTeleport());

      IEnumerator C_FirstTeleport()
      {
        // Placement is deferred to the end of the current frame, and the coroutine is kept in
        // waitCC so that Detruire can stop it.
        yield return new WaitForEndOfFrame();

        ContinueFirstTeleport(_destination);
      }
    }

    void ContinueFirstTeleport(ReplikaFactoryElement _destination = null)
    {
      // Sets the level from the destination, re-enables camera smoothing and unblocks the AI. A
      // Jeremie guide also starts its proximity loop, and a follower joins the leader's battle if
      // one is running.
      void Complete()
      {
        SetFactoryLevel(_destination.factoryLevel);

        ReplikaFactoryMap3D.instance.rtsCam.DeferredSmoothingReenable();
        waitForTeleport = false;
        CheckAI();

        if (camp == Camp.JEREMIE)
        {
          checkProxLoopCC = StartCoroutine(CheckProxLoop());

          if (!IsGroupLeader() && groupLeader != null && groupLeader.lg.battleProfile.inBattle)
          {
            groupLeader.lg.battleProfile.currentCombatScene.AddBattleGuide(lg, true);
          }
        }
      }


      // With no destination given, a follower spawns on its leader; otherwise the guide goes to
      // the Stasis element.
      if (_destination == null)
      {
        if (!IsGroupLeader() && groupLeader != null)
        {
          _destination = groupLeader;
          SetAsFollower();
        }
        else
        {
          _destination = ReplikaFactoryAsset.instance.GetElementByType(ElementTypes.Stasis);
        }
      }

      if (ReplikaFactoryMap3D.instance.rtsCam._followTarget == transform)
        ReplikaFactoryMap3D.instance.rtsCam.Smoothing = false;

      // A follower parented under a guide by SetAsFollower takes its position from its parent, so
      // the raycast search is skipped.
      if (transform.parent.TryGetComponent(out ReplikaGuide rgsupp))
      {
        Complete();
        return;
      }

      var destMainNode =
        VarG.replikaParam.GetReplikaFactory_RecastGraph().GetNearest(_destination.transform.position).node;

      if (destMainNode != null)
      {
        // Each offset around the destination's nearest factory-graph node is tried in order, and
        // the first acceptable hit wins.
        foreach (var off in IFSCL.VirtualWorld.VirtTargetConfig.offsetList)
        {
          // The ray starts 10 units above the offset point and reaches 15 down, so it can hit up
          // to 5 units below the node.
          if (Physics.Raycast((Vector3) destMainNode.position + off + Vector3.up * 10, Vector3.down, out var rayHit, 15.0f)  )
          {
            // A hit on a factory element or inside another guide's exclude zone is rejected, and
            // the next offset is tried.
            if (rayHit.transform.TryGetComponent(out ReplikaFactoryElement rfe))
            {
              DebugLogList.LogLyokoGuides(nom, "replikaguide detected, can't put over a factoryElement", gameObject);
              Debug.DrawLine(rayHit.point + Vector3.up * 10, rayHit.point, Color.magenta, 3.0f);
            }
            else
            {
              if (IsPointInAnyExcludeZone(rayHit.point, this))
              {
                DebugLogList.LogLyokoGuides(nom, "replikaguide detected, can't put on same location", gameObject);
                Debug.DrawLine(rayHit.point + Vector3.up * 10, rayHit.point, Color.magenta, 3.0f);
              }
              else
              {
                Debug.DrawLine(rayHit.point + Vector3.up * 10, rayHit.point, Color.green, 3.0f);

                DebugLogList.LogLyokoGuides(nom, "replikaguide teleport destination is OK", gameObject);

                // A hit above 0.5 is flattened, so a hit at y 0.8 places the guide at y 0.1 while
                // keeping x and z.
                if (rayHit.point.y > 0.5f)
                {
                  gameObject.transform.position = new Vector3(rayHit.point.x, 0.1f, rayHit.point.z);
                }
                else
                  gameObject.transform.position = rayHit.point;

                Complete();
                return;
              }
            }
          }
        }
      }

      // When no offset passes, the guide lands on the node itself, or on the destination's own
      // position if no node was found.
      MSG.AffCriticalInfo(
        "couldn't find proper location to spawn replikaGuide " + nom  + " - using fallback position", null, true);
      gameObject.transform.position = destMainNode!= null? (Vector3)destMainNode.position : _destination.transform.position;
      Complete();
    }


    public static void LocateAll()
    {
      // Refreshes the sprite sorting order of every registered guide.
      foreach (ReplikaGuide rk in
        liste)
      { 
        rk.AutoSetSortingOrder();
      }
    }

    public void AutoSetSortingOrder()
    {
      // Once enemy signatures are located, both sprites draw at order 6 instead of 0. The path
      // line always draws at 20, above either.
      if (VarG.replikaParam.superc.hasLocatedEnemySignatures)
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

    public void TeleportToElement(ReplikaFactoryElement _destination)
    {
      if (_destination == null)
      {
        MSG.AffCriticalInfo("trying to tp replikaGuide to empty destination");
        return;
      }

      // Smoothing is turned off only when the camera is following this leader, so the jump does
      // not animate.
      if (IsGroupLeader() && ReplikaFactoryMap3D.instance.rtsCam._followTarget == transform)
        ReplikaFactoryMap3D.instance.rtsCam.Smoothing = false;

      waitForTeleport = true;
      CheckAI();

      // Uses the nearest node across the active AstarPath graphs, not the factory recast graph
      // that FirstTeleportTo uses.
      var n = AstarPath.active.GetNearest(_destination.transform.position);
      var node = n.node;

      gameObject.transform.position = (Vector3)node.position;

      SetFactoryLevel(_destination.factoryLevel);

      // The AI is blocked and then released within the same call, so CheckAI reflects the new
      // position right away.
      waitForTeleport = false;
      CheckAI();

      if (IsGroupLeader())
      {
        if (ReplikaFactoryMap3D.instance.rtsCam._followTarget == transform)
          ReplikaFactoryMap3D.instance.rtsCam.Smoothing = false;
        ReplikaFactoryMap3D.instance.rtsCam.DeferredSmoothingReenable();
      }
    }

    public void SetFactoryLevel(int _f)
    {
      factoryLevel = _f;

      DebugLogList.LogLyokoGuides(nom, "Set factoryLevel " + _f, gameObject);

      // Only the leader's level change updates the map and plan views.
      if (!IsGroupLeader()) return;

      ProgramsBridge.replikaFactoryPlanOnGroupLeaderLevelChanged?.Invoke();
      ProgramsBridge.replikaFactoryMapOnGroupLeaderLevelChanged?.Invoke();
    }



    public static void UpdateAllTimersFast()
    {
      // Runs ReplikaGuideCollideManager.DoCollide_Start for every registered guide.
      foreach (ReplikaGuide rk in
        liste)
      {
        rk.UpdateTimer();
      }
    }

    public void UpdateTimer()
    {
      ReplikaGuideCollideManager.DoCollide_Start(this);
    }

    public void TakeStairsOrElevator(ReplikaFactoryElement _destination)
    {
      // The leader hides the call-to-action, makes the map follow its character, then teleports
      // and takes the destination as its objective, which passes to the followers. A non-leader
      // only teleports.
      if (IsGroupLeader())
      {
        ProgramsBridge.replikaFactoryMapCallToActionHide?.Invoke();
        ProgramsBridge.replikaFactoryMapFollowChara?.Invoke(lw.character);

        TeleportToElement(_destination);
        SetObjectif(_destination);

        ProgramsBridge.replikaFactoryMapUpdateDestinationDisplay?.Invoke();
      }
      else
        TeleportToElement(_destination);
    }

    public bool IsInLockedRoom()
    {
      // True only when the guide is inside a room and that room reports itself as locked.
      return
        currentRoom != null && currentRoom.IsLocked();
    }
  }
}
