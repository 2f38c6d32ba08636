/*
 * Keeps a static registry of round zones, each tied to a LyokoElement and a Territoire, and
 * answers position queries against it. Zones enter the list through Awake or any registration
 * method, and leave it only when a clearing method empties the whole list. Each static query walks
 * the list and measures the distance from a zone's centre to a point or Transform. It passes that
 * distance to an instance predicate, which checks the territory and a radius taken from
 * localScale.x, then tests the linked element through small tower and guide helpers. The Anm
 * methods turn the zone and its FxNoVirt child on and play an Animator state, or play a closing
 * state without deactivating anything.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class NoVirtZone : LyokoElement
    {
        /// <summary>
        /// Every Anm method fetches an Animator from this object with GetComponent and plays on it
        /// without a null check, so it must carry one.
        /// </summary>
        public GameObject FxNoVirt;


        /// <summary>
        /// Static, so it is shared by every instance and outlives scene loads. Entries for
        /// destroyed zones stay until a clearing method runs, and the queries skip them through
        /// Unity's null comparison. Each registration path checks Contains first, so a zone appears
        /// at most once.
        /// </summary>
        public static List<NoVirtZone> listeNoVirtZones = new List<NoVirtZone>();
        /// <summary>
        /// The helper predicates call GetComponent on this field with no null check, so it must be
        /// assigned before any query reaches this zone; both factory methods set it.
        /// </summary>
        public LyokoElement linkedElement;


        /// <summary>
        /// Unity runs Awake once per object, when it first becomes active. A zone therefore
        /// registers at instantiation if the prefab is active, and otherwise on its first
        /// activation.
        /// </summary>
        public void Awake()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }

        /// <summary>
        /// Instantiates the zone prefab under attachTo, links it to _linked, tags it as
        /// ElementTypes.NoVirtZone, assigns its territory and returns it inactive.
        /// </summary>
        public static NoVirtZone CreateNew(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            var zone = Instantiate(GameSceneData.ResourcesLoadReplacement("NoVirtZone_Prefab") as GameObject, attachTo).GetComponent<NoVirtZone>();

            zone.linkedElement = _linked;
            zone.elementType = ElementTypes.NoVirtZone;

            zone.SetTerritoire(t);
            // Leaving the object inactive lets a later AnmDisplay(true) pass its activeSelf check,
            // switch the object on and play the opening state from normalized time 0.
            zone.gameObject.SetActive(false);

            return zone;
        }


        /// <summary>
        /// Same setup as CreateNew, but it loads a different resource and leaves the result active.
        /// The activation branch of the Anm methods therefore does nothing for this zone until
        /// something deactivates it.
        /// </summary>
        public static NoVirtZone CreateEmpty(Transform attachTo, Territoire t, LyokoElement _linked)
        {
            NoVirtZone noVirtZone = UnityEngine.Object.Instantiate<GameObject>(GameSceneData.ResourcesLoadReplacement("") as GameObject, attachTo).GetComponent<NoVirtZone>();
            noVirtZone.linkedElement = _linked;
            noVirtZone.elementType = ElementTypes.NoVirtZone;
            noVirtZone.SetTerritoire(t);
            noVirtZone.gameObject.SetActive(true);
            return noVirtZone;
        }





        /// <summary>
        /// Guide helpers read the LyokoGuide on linkedElement. Unity converts a missing component
        /// to false, so the &amp;&amp; form stops before nom is read. These positive forms need a
        /// guide whose nom equals the compared name and a non-null capturedLw on
        /// VarG.meduseFonction.
        /// </summary>
        bool IsTargetSeparatorGuide()
        {
            bool flag = linkedElement.GetComponent<LyokoGuide>() && linkedElement.GetComponent<LyokoGuide>().nom == "," && VarG.meduseFonction.capturedLw != null;
            return flag;
        }


        bool IsTargetFaceGuide()
        {
            bool flag = linkedElement.GetComponent<LyokoGuide>() && linkedElement.GetComponent<LyokoGuide>().nom == " SetBoolFaceVisible: " && VarG.meduseFonction.capturedLw != null;
            return flag;
        }

        /// <summary>
        /// Negated form: true when there is no LyokoGuide, when nom differs from the compared name,
        /// or when capturedLw is set. It is false only for a guide with that name while capturedLw
        /// is null. Example: an element carrying a Tour but no guide returns true.
        /// </summary>
        bool IsFreeOfMarkedGuide()
        {
            bool flag = !linkedElement.GetComponent<LyokoGuide>() || linkedElement.GetComponent<LyokoGuide>().nom != "[X]" || VarG.meduseFonction.capturedLw != null;
            return flag;
        }

        bool IsTargetOccupiedScyphozoa()
        {
            bool flag = linkedElement.GetComponent<LyokoGuide>() && linkedElement.GetComponent<LyokoGuide>().nom == "meduse" && VarG.meduseFonction.capturedLw != null;
            return flag;
        }

        /// <summary>
        /// Tower helpers need a Tour on linkedElement and then ask IsActivatedBy for one camp. The
        /// Player, Ally and Controlled forms test Camp.JEREMIE, and the Enemy, Hostile and Xana
        /// forms test Camp.XANA, so each group returns identical results.
        /// </summary>
        bool IsTargetPlayerTower()
        {
            bool flag = linkedElement.GetComponent<Tour>() && linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.JEREMIE);
            return flag;
        }

        /// <summary>
        /// Same shape as IsFreeOfMarkedGuide with a different compared name: false only for a guide
        /// with that nom while capturedLw is null.
        /// </summary>
        bool IsFreeOfDataGuide()
        {
            bool flag = !linkedElement.GetComponent<LyokoGuide>() || linkedElement.GetComponent<LyokoGuide>().nom != "json" || VarG.meduseFonction.capturedLw != null;
            return flag;
        }


        bool IsTargetEnemyTower()
        {
            bool flag = linkedElement.GetComponent<Tour>() && linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.XANA);
            return flag;
        }

        bool IsTargetBlueGuide()
        {
            bool flag = linkedElement.GetComponent<LyokoGuide>() && linkedElement.GetComponent<LyokoGuide>().nom == "bleu_" && VarG.meduseFonction.capturedLw != null;
            return flag;
        }


        bool IsTargetAllyTower()
        {
            bool flag = linkedElement.GetComponent<Tour>() && linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.JEREMIE);
            return flag;
        }

        bool IsTargetHostileTower()
        {
            bool flag = linkedElement.GetComponent<Tour>() && linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.XANA);
            return flag;
        }



        /// <summary>
        /// True for any element without a Tour, and for a Tour activated by Camp.JEREMIE. It is
        /// false only for a Tour that camp has not activated.
        /// </summary>
        bool IsNoTowerOrPlayerTower()
        {
            bool flag = !linkedElement.GetComponent<Tour>() || linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.JEREMIE);
            return flag;
        }

        bool IsTargetXanaTower()
        {
            bool flag = linkedElement.GetComponent<Tour>() && linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.XANA);
            return flag;
        }

        bool IsTargetControlledTower()
        {
            bool flag = linkedElement.GetComponent<Tour>() && linkedElement.GetComponent<Tour>().IsActivatedBy(global::Camp.JEREMIE);
            return flag;
        }


        /// <summary>
        /// With true, it acts only if the object is inactive: it activates the object and FxNoVirt
        /// and restarts the opening state at normalized time 0. With false, it plays the closing
        /// state if the object is active in the hierarchy. Nothing here turns the object off, so a
        /// later true call replays the opening only after something else deactivates it.
        /// </summary>
        public void AnmDisplay(bool onOff = true)
        {

            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("FxNoVirtanm", -1, 0f);
                }
            }
            else
            {
                // The check uses activeInHierarchy, so an object whose own flag is on but whose
                // parent is inactive skips the closing state.
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("FxNoVirtanmEnd", -1, 0f);
                }
            }
        }

        /// <summary>
        /// Same gating as AnmDisplay. Both states start at the normalized time passed as the third
        /// argument instead of 0, and layer -1 lets the Animator find the state by name.
        /// </summary>
        public void AnmStory(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("storyMode", -1, 103);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play(" isn't (yet) supported... Removing from list", -1, 1221);
                }
            }
        }

        /// <summary>
        /// TrackZone and every registration method after it repeat Awake's Contains-then-Add. Any
        /// number of calls leaves at most one entry for this zone, and each call costs a linear
        /// scan of the list.
        /// </summary>
        public void TrackZone()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        public void EnsureRegistered()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        public void Enlist()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }



        public void AddSelf()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        public void Register()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }

        public void RegisterZone()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        public void AddToZoneList()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        public void Track()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        public void RegisterSelf()
        {
            if (!listeNoVirtZones.Contains(this))
                listeNoVirtZones.Add(this);
        }


        /// <summary>
        /// This method and each Anm method after it copy the AnmDisplay gating exactly. They differ
        /// only in the state names and normalized start times given to Animator.Play.
        /// </summary>
        public void AnmReboot(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("): Unknown cutscene playableAsset", -1, 675);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("RebootWavePrefab", -1, 418);
                }
            }
        }


        public void AnmRecomp(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("recomp", -1, 1261);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("", -1, 659);
                }
            }
        }

        public void AnmCounter(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("{0:0000} | {1:0000}", -1, 1053);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("", -1, 1209);
                }
            }
        }

        public void AnmBanner(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("\n#***************", -1, 1227);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("3", -1, 523);
                }
            }
        }

        public void AnmClock(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("F", -1, 1779f);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("clockWait", -1, 63f);
                }
            }
        }

        public void AnmCamera(bool onOff = true)
        {
            if (onOff)
            {
                if (!base.gameObject.activeSelf)
                {
                    base.gameObject.SetActive(true);
                    FxNoVirt.SetActive(true);
                    FxNoVirt.GetComponent<Animator>().Play("fpsVCam not found", -1, 768f);
                }
            }
            else
            {
                if (base.gameObject.activeInHierarchy)
                {
                    FxNoVirt.GetComponent<Animator>().Play("none", -1, 773f);
                }
            }
        }


        /// <summary>
        /// The instance predicates share one gate: territoire must equal t and distance must not
        /// exceed localScale.x, which acts as the radius. With localScale.x of 5, a distance of 5
        /// passes and 5.01 fails. This one negates the whole gate, so it is true for any zone in
        /// another territory or out of range. It is also true for an in-range zone whose element is
        /// neither a JEREMIE tower nor matched by IsTargetOccupiedScyphozoa.
        /// </summary>
        bool IsOutsidePlayerZone(float distance, Territoire t)
        {
            bool flag = !(territoire == t && distance <= base.transform.localScale.x && (IsTargetPlayerTower() || IsTargetOccupiedScyphozoa()));
            return flag;
        }

        /// <summary>
        /// True for an in-range zone whose element is a XANA-activated tower or passes
        /// IsFreeOfDataGuide. That helper is true for every element without a LyokoGuide, so such
        /// an in-range zone qualifies whatever its Tour state.
        /// </summary>
        bool IsInEnemyDataZone(float distance, Territoire t)
        {
            if (territoire == t && distance <= base.transform.localScale.x)
            {
                if (IsTargetEnemyTower() || IsFreeOfDataGuide())
                    return true;
            }
            return false;
        }

        bool IsOutsideEnemyFaceZone(float distance, Territoire t)
        {
            bool flag = !(territoire == t && distance <= base.transform.localScale.x && (IsTargetEnemyTower() || IsTargetFaceGuide()));
            return flag;
        }

        /// <summary>
        /// Negated gate over IsNoTowerOrPlayerTower or IsFreeOfMarkedGuide. Both helpers are true
        /// for an element with neither component, so an in-range zone linked to one makes this
        /// false.
        /// </summary>
        bool IsOutsideMarkedZone(float distance, Territoire t)
        {
            bool flag = !(territoire == t && distance <= base.transform.localScale.x && (IsNoTowerOrPlayerTower() || IsFreeOfMarkedGuide()));
            return flag;
        }

        bool IsInEnemyBlueZone(float distance, Territoire t)
        {
            if (territoire == t && distance <= base.transform.localScale.x)
            {
                if (IsTargetEnemyTower() || IsTargetBlueGuide())
                    return true;
            }
            return false;
        }

        bool IsInHostileDataZone(float distance, Territoire t)
        {
            if (territoire == t && distance <= base.transform.localScale.x)
            {
                if (IsTargetHostileTower() || IsFreeOfDataGuide())
                    return true;
            }
            return false;
        }

        bool IsInHostileFaceZone(float distance, Territoire t)
        {
            if (territoire == t && distance <= base.transform.localScale.x)
            {
                if (IsTargetHostileTower() || IsTargetFaceGuide())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Because of the OR with IsFreeOfMarkedGuide, any in-range zone whose element has no
        /// LyokoGuide passes, whatever camp activated its Tour.
        /// </summary>
        bool IsInAllyMarkedZone(float distance, Territoire t)
        {
            bool flag = territoire == t && distance <= base.transform.localScale.x && (IsTargetAllyTower() || IsFreeOfMarkedGuide());
            return flag;
        }

        bool IsInControlledSeparatorZone(float distance, Territoire t)
        {
            bool flag = territoire == t && distance <= base.transform.localScale.x && (IsTargetControlledTower() || IsTargetSeparatorGuide());
            return flag;
        }

        /// <summary>
        /// Shared by IsOutsideNoVirt, IsFreeOfNoVirtAt and both IsInNoVirt overloads. It needs the
        /// same territory, a distance within range, and either a XANA-activated tower or the
        /// IsTargetOccupiedScyphozoa case.
        /// </summary>
        bool IsNoVirt(float distance, Territoire t)
        {
            bool flag = territoire == t && distance <= base.transform.localScale.x && (IsTargetXanaTower() || IsTargetOccupiedScyphozoa());
            return flag;
        }

        /// <summary>
        /// Static queries walk the shared list in order, skip null or destroyed entries and stop at
        /// the first match. Transform overloads read target.position, so a null target throws once
        /// a live zone is reached. With an empty list, the any-style queries return false and the
        /// clear-style ones return true. This query returns false at the first zone reporting
        /// IsOutsidePlayerZone.
        /// </summary>
        public static bool IsOutsidePlayerZoneAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsOutsidePlayerZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return false;
            }
            return true;
        }

        public static bool IsNearHostileData(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInHostileDataZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        public static bool IsNearEnemyBlueAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInEnemyBlueZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first zone for which IsOutsideEnemyFaceZone holds, and that
        /// includes any zone in another territory or out of range. True requires every live zone to
        /// fail that test.
        /// </summary>
        public static bool IsClearOfEnemyFace(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsOutsideEnemyFaceZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return false;
            }
            return true;
        }

        public static bool IsClearOfHostileFaceAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInHostileFaceZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return false;
            }
            return true;
        }

        public static bool IsNearAllyMarkedAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInAllyMarkedZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as IsClearOfEnemyFace with IsOutsideMarkedZone: any live zone in another
        /// territory or beyond its radius makes the result false.
        /// </summary>
        public static bool IsClearOfMarked(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsOutsideMarkedZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same predicate as IsOutsidePlayerZoneAt but returns true on the first hit. For
        /// the same position and territory, the two always give opposite results.
        /// </summary>
        public static bool HasPlayerZone(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsOutsidePlayerZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same loop and predicate as IsNearHostileData, so IsNearHostileDataAt(target.position, t)
        /// matches it.
        /// </summary>
        public static bool IsNearHostileDataAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInHostileDataZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return true;
            }
            return false;
        }

        public static bool IsNearEnemyBlue(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInEnemyBlueZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Identical to IsNearAllyMarkedAt; both return true at the first live zone passing
        /// IsInAllyMarkedZone.
        /// </summary>
        public static bool HasAllyMarkedZoneAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInAllyMarkedZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Inverse of IsNearHostileData for the same target: false at the first in-range
        /// hostile-data zone, true otherwise.
        /// </summary>
        public static bool IsClearOfHostileData(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInHostileDataZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// IsOutsideNoVirt and IsFreeOfNoVirtAt compute the same result, the negation of
        /// IsInNoVirt(Vector3, Territoire) at the same point.
        /// </summary>
        public static bool IsOutsideNoVirt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsNoVirt(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// IsInEnemyDataZone and IsInHostileDataZone both test Camp.XANA and IsFreeOfDataGuide, so
        /// this agrees with IsNearHostileData for the same target.
        /// </summary>
        public static bool IsNearEnemyData(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInEnemyDataZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same loop and predicate as IsNearEnemyBlue, so both return the same value for a given
        /// target and territory.
        /// </summary>
        public static bool HasEnemyBlueZone(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInEnemyBlueZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Negation of HasControlledSeparatorZone evaluated at the same point and territory.
        /// </summary>
        public static bool IsClearOfControlledSeparatorAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInControlledSeparatorZone(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return false;
            }
            return true;
        }

        public static bool HasControlledSeparatorZone(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsInControlledSeparatorZone(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        public static bool IsFreeOfNoVirtAt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsNoVirt(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The overloads differ only in where the point comes from, so IsInNoVirt(target.position,
        /// t) returns the same as the Transform form.
        /// </summary>
        public static bool IsInNoVirt(Vector3 worldPosition, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsNoVirt(Vector3.Distance(noVirtZone.transform.position, worldPosition), t))
                    return true;
            }
            return false;
        }

        public static bool IsInNoVirt(Transform target, Territoire t)
        {
            foreach (NoVirtZone noVirtZone in listeNoVirtZones)
            {
                if (noVirtZone != null && noVirtZone.IsNoVirt(Vector3.Distance(noVirtZone.transform.position, target.position), t))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each clearing method below empties the shared list outright and neither deactivates nor
        /// destroys any zone. Awake does not run again for an existing object, so a surviving zone
        /// returns to the list only through an explicit registration call.
        /// </summary>
        public static void PurgeZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void ResetAllZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void RazALL_noVirtZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void DropAllZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void ResetZoneList()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void EmptyZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void ResetZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void EmptyZoneList()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void ClearZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void ClearZoneList()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void ClearAllZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }

        public static void FlushZones()
        {
            NoVirtZone.listeNoVirtZones.Clear();
        }
    }
}
