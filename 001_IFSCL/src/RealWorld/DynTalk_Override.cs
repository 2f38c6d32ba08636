/*
 * Scene markers that choose a CineExchange to play for a character's unit. Each marker adds itself
 * to the static listeOv in Start. FindCurrentOverrides filters that list through IsWorthChecking
 * and the out-of-mission flag; IsAnyActive reports whether anything matched, and CallOverride
 * plays the highest-priority match through DynamicTalkSequence.CallCEX. Because the list is static
 * and outlives scenes, OnSceneUnloaded prunes it and ClearLikeDomainReload and Raz_FromRestart
 * empty it. Editor helpers rename the object, draw a gizmo line to the character and wrap the
 * marker in a Displayable.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoVo;
using IFSCL;
using IFSCL.Cutscenes;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public class DynTalk_Override : TargetMarker
    {
        /// <summary>
        /// Higher values win in CallOverride; values of 0 or less make GetColorG return gray.
        /// </summary>
        public int overridePriority;
        
        [Header("Replacement")]
        public CharacterBase characterBase;
        public CineExchange cEX;

        [Header("Conditions")]
        public bool isInertInScanner;
        /// <summary>
        /// In the non-scanner case LocationProperty.none matches any location; in the scanner case
        /// the value must be one of the four HasScannerLoc accepts.
        /// </summary>
        public LocationProperty isInLoc;

        /// <summary>
        /// When the query asks for out-of-mission answers, only markers with this set are returned.
        /// </summary>
        public bool alsoOverrideOutMissionAnswers;

        //--------------------------------------------------------------------------------------------------------------

        public static void CallOverride(RealUnit g, bool doesOverrideOutMissionAnswers)
        {
            // OrderByDescending is a stable sort, so among equal priorities the marker registered
            // earliest in listeOv wins; for example, priorities 0, 3, 3 pick the first 3. With no
            // match, FirstOrDefault gives null; IsAnyActive runs the same query to tell whether a
            // match exists.
            var selected = FindCurrentOverrides(g, doesOverrideOutMissionAnswers)
                .OrderByDescending(o => o.overridePriority)
                .FirstOrDefault();

            selected.Call();
        }

        /// <summary>
        /// True for none and three other locations; IsWorthChecking consults it only for
        /// scanner-only markers. UsedImplicitly tells JetBrains analysers that the member is used
        /// without a visible call.
        /// </summary>
        [UsedImplicitly]
        private bool HasScannerLoc() => isInLoc is (LocationProperty.none
            or LocationProperty.OnActivity 
            or LocationProperty.OnInterlude
            or LocationProperty.MarvelWaitingRoom);

        public void Call()
        {
            // The unit is looked up from characterBase. A marker passing IsWorthChecking already
            // requires characterBase to match the unit's character.
            DynamicTalkSequence.CallCEX(RealUnit.GetByCharacter(characterBase), cEX);
        }

        //--------------------------------------------------------------------------------------------------------------

        public static List<DynTalk_Override> listeOv = new List<DynTalk_Override>();

        /// <summary>
        /// Uses the same filter as CallOverride, so a true result means CallOverride has a marker
        /// to call for the same arguments.
        /// </summary>
        public static bool IsAnyActive(RealUnit g, bool doesOverrideOutMissionAnswers)
        {
            return FindCurrentOverrides(g, doesOverrideOutMissionAnswers).Any();
        }

        /// <summary>
        /// For example, a priority of 0 or -2 gives gray, and a priority of 1 gives cyan.
        /// </summary>
        [UsedImplicitly]
        private Color GetColorG()
        {
            if (overridePriority <= 0) { return Color.gray; }

            return Color.cyan;
        }

        /// <summary>
        /// listeOv is static and is not reset when scenes change, so both this method and
        /// Raz_FromRestart empty it completely.
        /// </summary>
        public static void ClearLikeDomainReload()
        {
            listeOv.Clear();
        }

        public static void Raz_FromRestart()
        {
            listeOv.Clear();
        }

        /// <summary>
        /// The Contains check keeps one entry per marker if Start is called again. Registration
        /// happens before base.Start. Objects that stay inactive never run Start and so are never
        /// listed.
        /// </summary>
        public override void Start()
        {
            if (!listeOv.Contains(this))
            {
                listeOv.Add(this);
            }
            base.Start();
        }

        public static void OnSceneUnloaded(Scene current)
        {
            Debug.Log("onSceneUnloaded " + current + " rearrange " + listeOv);
            // Destroyed Unity objects compare equal to null, so this drops markers from the
            // unloaded scene; a new list replaces the old one.
            listeOv = listeOv.Where(x => x != null).ToList();
        }

        private static IEnumerable<DynTalk_Override> FindCurrentOverrides(RealUnit _lg, bool doesOverrideOutMissionAnswers)
        {
            List<DynTalk_Override> res = new List<DynTalk_Override>();
            // Same pruning as OnSceneUnloaded, so the null check in the loop below only logs
            // entries that slip past it.
            listeOv.RemoveAll(x => x == null);

            foreach (DynTalk_Override current in listeOv)
            {
                if (current == null)
                {
                    Debug.Log("found a NULL ieOverride in list of " + _lg.character);
                    continue;
                }

                if (!current.IsWorthChecking(_lg))
                {
                    continue;
                }

                // With the flag set, only markers with alsoOverrideOutMissionAnswers pass; without
                // it, every marker passing IsWorthChecking is kept, whatever its own flag.
                if (doesOverrideOutMissionAnswers)
                {
                    if (current.alsoOverrideOutMissionAnswers)
                    {
                        res.Add(current);
                    }
                }
                else
                {
                    res.Add(current);
                }
            }

            return res;
        }

        public bool IsWorthChecking(RealUnit _lg)
        {
            // The marker must be active and its character must match, then one of two
            // alternatives holds. First: the location matches or is None, the marker is not
            // scanner-only and the unit's isInertInScanner is -1. Second: the marker is
            // scanner-only, HasScannerLoc holds and isInertInScanner is not -1.
            return (gameObject.activeSelf && gameObject.activeInHierarchy && characterBase != CharacterBase.none
                                          && characterBase == _lg.character
                                          && ((isInLoc == LocationProperty.none || isInLoc == _lg.GetLocation())
                                              && !isInertInScanner && _lg.realGuide.isInertInScanner == -1
                                          || (isInertInScanner
                                              && HasScannerLoc()
                                              && _lg.realGuide.isInertInScanner != -1))
                                         );
        }

        public void OnValidate()
        {
            // With no character set, the object keeps its current name.
            if (characterBase == CharacterBase.none) { return; }

            // The bool test on cEX uses Unity's object check, so it is false both for null and for
            // a destroyed asset.
            if (!cEX)
            {
                name = "DynTalk_Ov_" + characterBase;
            }
            else
            {
                // For example, a cEX named cEX_Hello gives DynTalk_Ov_<character>_Hello, since the
                // cEX_ prefix is stripped.
                name = "DynTalk_Ov_" + characterBase + "_" + cEX.name.Replace("cEX_", "");
            }
        }

        public void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            // The line is drawn only in play mode once the character's unit exists; it starts at
            // the MeshRenderer bounds on this object, so a marker without one throws here.
            if (Application.isPlaying && characterBase != CharacterBase.none && RealUnit.GetByCharacter(characterBase) != null)
            {
                Gizmos.DrawLine(gameObject.GetComponent<MeshRenderer>().bounds.center, RealUnit.GetByCharacter(characterBase).realGuide.transform.position);
            }
        }

        /// <summary>
        /// Rearranges the hierarchy so the marker ends up inside a new Displayable's container,
        /// taking its old place under the former parent.
        /// </summary>
        public void PushToDisplayable()
        {
            // add displayable between parent/master and current object
            GameObject newDisplay = Instantiate(new GameObject("Displayable"), transform);
            newDisplay.AddComponent<Displayable>();
            newDisplay.GetComponent<Displayable>().AddContainer();

            // The new node is moved to the old parent before the marker itself moves, so the node
            // takes the marker's former slot, then the marker goes under the container created by
            // AddContainer.
            newDisplay.transform.parent = transform.parent;
            transform.parent = newDisplay.GetComponent<Displayable>().container.transform;
        }

        [UsedImplicitly]
        private bool IsInDisplayable()
        {
            // GetComponentInParent also checks this object itself, so a Displayable on the marker
            // counts; a root object with no parent returns false either way.
            if (transform.parent != null)
            {
                if (transform.GetComponentInParent<Displayable>() != null)
                {
                    return true;
                }

                if (transform.parent.parent != null && transform.parent.GetComponentInParent<Displayable>() != null)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
