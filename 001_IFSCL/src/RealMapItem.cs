/*
 * Base class and static registry helpers for map items such as meteors, satellites, trains, buses
 * and pylons. Each concrete type keeps its own static list, and the static methods here choose
 * that list by RealMapItemType so they can create, find, pick at random, reset or reload items. A
 * single static attackTarget is shared by all types: IsDanger compares its exact runtime type, Raz
 * clears it, and ConfirmAttack or a save load sets it. On a new game Initialisation fills a list
 * with fresh items, but on a loaded game it only empties the list so that LoadAllFromGameSave can
 * rebuild it.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public abstract class RealMapItem
    {
        /// <summary>
        /// The key GetByName matches exactly; BasicLoad fills it from save data or from
        /// GetRandomIdentifier.
        /// </summary>
        public string identifiant = "";
        public bool ended;
        public bool ndecelerated;

        /// <summary>
        /// One target shared by every item type; null means no attack is set.
        /// </summary>
        public static RealMapItem attackTarget;

        protected RealMapItem() { }

        /// <summary>
        /// Called from subclass constructors. With null data it gets a new identifier through the
        /// virtual GetRandomIdentifier, so a subclass override is used (four digits for trains),
        /// and ended and ndecelerated keep their false defaults.
        /// </summary>
        public void BasicLoad(RealMapItemData _baseData)
        {
            if (_baseData != null)
            {
                identifiant = _baseData.identifiant;
                ended = _baseData.ended;
                ndecelerated = _baseData.ndecelerated;
            }
            else
            {
                identifiant = GetRandomIdentifier();
            }
        }

        public virtual string GetRandomIdentifier()
        {
            return "noNAME";
        }

        public virtual RealMapItemType GetItemType()
        {
            return RealMapItemType.none;
        }

        /// <summary>
        /// Puts the item back to its start state. If it was the current attack target, the shared
        /// target is dropped too, so no stale reference survives a restart.
        /// </summary>
        public virtual void Raz()
        {
            ended = false;

            if (attackTarget == this)
            {
                attackTarget = null;
            }
        }

        /// <summary>
        /// The base versions of the countdown, position and target hooks only report a critical
        /// message; a type takes part by overriding them.
        /// </summary>
        public virtual void AlmostEndCountdown()
        {
            MSG.AffCriticalInfo("AlmostEndCountdown not yet supported for this type of item");
        }

        public virtual void OnTowerDeactivated()
        {

        }

        public virtual void ResetCountdown()
        {
            MSG.AffCriticalInfo("ResetCountdown not yet supported for this type of item");
        }

        public virtual void EndCountdown()
        {
            MSG.AffCriticalInfo("EndCountdown not yet supported for this type of item");
        }

        public virtual void DoUpdate()
        {

        }

        public virtual Vector3 GetPosition()
        {
            MSG.AffCriticalInfo("GetPosition not yet supported for this type of item");
            return Vector3.zero;
        }

        /// <summary>
        /// Uses exact type equality, so a subclass of one of these types would not match. With no
        /// target set, or for a type with no case, the result is false.
        /// </summary>
        public static bool IsDanger(RealMapItemType _atkType)
        {
            if (attackTarget != null)
            {
                switch (_atkType)
                {
                    case RealMapItemType.meteor: return attackTarget.GetType() == typeof(RealMeteore);
                    case RealMapItemType.militarySat: return attackTarget.GetType() == typeof(RealSatellite);
                    case RealMapItemType.train: return attackTarget.GetType() == typeof(RealTrain);
                    case RealMapItemType.autobus: return attackTarget.GetType() == typeof(RealAutobus);
                    case RealMapItemType.pylon: return attackTarget.GetType() == typeof(RealWorld.RealPylon);
                    case RealMapItemType.gravityCenter: return attackTarget.GetType() == typeof(RealGravityCenter);
                    case RealMapItemType.fighterAircraft: return attackTarget.GetType() == typeof(RealFighterAircraft);
                    case RealMapItemType.sismicCenter: return attackTarget.GetType() == typeof(RealSismicCenter);
                    default: return false;
                }
            }
            return false;
        }

        public virtual void SetupAttackTarget()
        {
            MSG.AffCriticalInfo("setup attack target not yet supported for this type of item");
        }

        /// <summary>
        /// Calls Raz on every item in each listed registry, which also clears attackTarget when it
        /// points at one of them.
        /// </summary>
        public static void RazAll_FromRestart()
        {
            foreach (RealMeteore m in RealMeteore.liste)
                m.Raz();
            foreach (RealSatellite s in RealSatellite.liste)
                s.Raz();
            foreach (RealTrain t in RealTrain.liste)
                t.Raz();
            foreach (RealAutobus a in RealAutobus.liste)
                a.Raz();
            foreach (RealWorld.RealPylon pylone in RealWorld.RealPylon.liste)
                pylone.Raz();
            foreach (RealGravityCenter gravityCenter in RealGravityCenter.liste)
                gravityCenter.Raz();
            foreach (RealFighterAircraft fighterAircraft in RealFighterAircraft.liste)
                fighterAircraft.Raz();
        }

        /// <summary>
        /// Returns the live static list itself, so adding or clearing through it changes the
        /// registry. A type without a case logs an error and yields null.
        /// </summary>
        public static List<RealMapItem> GetListByType(RealMapItemType _rType)
        {
            switch (_rType)
            {
                case RealMapItemType.meteor: return RealMeteore.liste;
                case RealMapItemType.militarySat: return RealSatellite.liste;
                case RealMapItemType.train: return RealTrain.liste;
                case RealMapItemType.autobus: return RealAutobus.liste;
                case RealMapItemType.pylon: return RealWorld.RealPylon.liste;
                case RealMapItemType.gravityCenter: return RealGravityCenter.liste;
                case RealMapItemType.fighterAircraft: return RealFighterAircraft.liste;
                default:
                    Debug.LogError("GetListByType not implemented for " + _rType.ToString());
                    return null;
            }
        }

        /// <summary>
        /// Linear search by identifiant. If two items share an identifiant, the first in list order
        /// wins. canBeNull only chooses how loudly a miss is reported; null is returned either way.
        /// </summary>
        public static RealMapItem GetByName(RealMapItemType _rType, string _identifiant, bool canBeNull = true)
        {
            foreach (RealMapItem item in GetListByType(_rType))
            {
                if (item.identifiant == _identifiant)
                {
                    return item;
                }
            }

            if (!canBeNull)
                MSG.AffCriticalInfo("Couldn't find mapItem of name " + _identifiant);
            else
                Debug.Log("Couldn't find mapItem of name " + _identifiant);

            return null;
        }

        /// <summary>
        /// Random.Range with ints excludes the upper bound, so with 19 items the index runs from 0
        /// to 18. An empty list is reported and gives null.
        /// </summary>
        public static RealMapItem GetRandomItem(RealMapItemType _rType)
        {
            if (GetListByType(_rType).Count == 0)
            {
                MSG.AffCriticalInfo("list type " + _rType.ToString() + " is of count 0");
                return null;
            }

            return GetListByType(_rType)[Random.Range(0, GetListByType(_rType).Count)];
        }

        /// <summary>
        /// The list is cleared before the save check, so a game loaded from a save keeps an empty
        /// list here and LoadAllFromGameSave refills it.
        /// </summary>
        public static void Initialisation(RealMapItemType _rType)
        {
            GetListByType(_rType)?.Clear();

            if (VarG.currentGameLoadedFromAnySave != -1)
                return;

            switch (_rType)
            {
                case RealMapItemType.meteor:
                    // i runs from 1 to 19, so 19 items are made. The instances are not kept here;
                    // this relies on constructors adding themselves to liste, as RealTrain's does.
                    for (int i = 1; i < 20; i++)
                    {
                        new RealMeteore();
                    }
                    break;
                case RealMapItemType.militarySat:
                    for (int i = 1; i < 20; i++)
                    {
                        new RealSatellite();
                    }
                    break;
                case RealMapItemType.train:
                    for (int i = 1; i < 20; i++)
                    {
                        new RealTrain();
                    }
                    break;
                case RealMapItemType.autobus:
                    for (int i = 1; i < 20; i++)
                    {
                        new RealAutobus();
                    }
                    break;
                case RealMapItemType.pylon:
                    for (int i = 1; i < 20; i++)
                    {
                        new RealWorld.RealPylon();
                    }
                    break;
                case RealMapItemType.gravityCenter:
                    for (int i = 1; i < 20; i++)
                    {
                        new RealGravityCenter();
                    }
                    break;
                case RealMapItemType.fighterAircraft:
                    for (int i = 1; i < 20; i++)
                    {
                        new RealFighterAircraft();
                    }
                    break;
                default:
                    Debug.LogError("Initialisation not implemented for " + _rType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Picks one random item of the type and lets its SetupAttackTarget override record the
        /// attack. Gravity centres and fighter aircraft fall through to the error branch.
        /// </summary>
        public static void ConfirmAttack(RealMapItemType _rType)
        {
            switch (_rType)
            {
                case RealMapItemType.meteor:
                case RealMapItemType.militarySat:
                case RealMapItemType.train:
                case RealMapItemType.autobus:
                case RealMapItemType.pylon:
                    RealMapItem item = GetRandomItem(_rType);
                    item.SetupAttackTarget();
                    Debug.Log("confirmed Attack on " + item.identifiant);
                    break;
                default:
                    Debug.LogError("ConfirmAttack not implemented for " + _rType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Each LoadFromGameSave builds an item that registers itself. The attack target is
        /// restored only after all lists are filled, because GetByName searches those lists.
        /// </summary>
        public static void LoadAllFromGameSave(ProgramsFData _data)
        {
            foreach (RealMapItemMeteoreData meteore in _data.rmiMeteores)
            {
                RealMeteore.LoadFromGameSave(meteore);
            }
            foreach (RealMapItemSatelliteData sat in _data.rmiSatellites)
            {
                RealSatellite.LoadFromGameSave(sat);
            }
            foreach (RealMapItemTrainData train in _data.rmiTrains)
            {
                RealTrain.LoadFromGameSave(train);
            }
            foreach (RealMapItemAutobusData autobus in _data.rmiAutobus)
            {
                RealAutobus.LoadFromGameSave(autobus);
            }
            foreach (RealMapItemPylonData pylon in _data.rmiPylons)
            {
                RealWorld.RealPylon.LoadFromGameSave(pylon);
            }

            // An empty saved identifier means no target was set. The saved type is an integer cast
            // back to RealMapItemType.
            if (_data.rmiAtkIdentifiant != "")
                attackTarget = RealMapItem.GetByName((RealMapItemType)_data.rmiAtkType, _data.rmiAtkIdentifiant);
        }
    }
}
