/*
 * Keeps a static registry of one-of-a-kind creatures and uses a reuse timer to block a creature
 * from spawning again too soon. Each instance registers itself in Awake, and the registry is
 * cleared on restart. On load, saved timers are matched to instances by their position in
 * registration order. OnVirt marks a creature as created, RazMinimum clears that flag and starts a
 * type-dependent cooldown, and CanSpawn stays false while that cooldown runs.
 */
using IFSCL.Save;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class CreatureUnique : MonoBehaviour
    {
        /// <summary>
        /// Shared by all instances, and the order of Awake calls decides which saved timer each
        /// creature gets.
        /// </summary>
        public static List<CreatureUnique> liste = new List<CreatureUnique>();
        [SerializeField]
        public TimeUnitDateManager time_TillReuse = new TimeUnitDateManager();
        public string nom = "SANSnom";

        public bool created;

        //need a declare in awake to be placed in liste
        public void Awake()
        {
            liste.Add(this);
        }

        public static void RAZ_FromRestart()
        {
            liste.Clear();
        }

        public void RazCompteur()
        {
            time_TillReuse.DESACTIVER();
        }


        public static void Load_FromSavegame(List<TimeUnitDateSubSaveData> timeUniqueCreatures)
        {
            if (timeUniqueCreatures == null)
            {
                return;
            }
            // _i advances in step with liste, so instances beyond the saved count keep their
            // timer: with 3 creatures and 2 saved entries, the third is untouched.
            int _i = 0;
            foreach (CreatureUnique _CU in liste)
            {

                if (_i < timeUniqueCreatures.Count)
                {
                    _CU.time_TillReuse.LoadFrom_Savegame(timeUniqueCreatures[_i]);
                    Debug.Log("CREATUREUNIQUE/" + _CU.nom + " SetTimeTillReuse from save");
                    _i++;
                }
            }
        }

        public virtual bool CanSpawn()
        {
            return !time_TillReuse.IsRUNNING();
        }


        public virtual void RazClassique()
        {
            if (LyokoGuide.IdentifyGuide(nom) != 999)
            {
                LyokoGuide.GetByID(LyokoGuide.IdentifyGuide(nom)).Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
            }
        }


        public virtual void RazMinimum()
        {
            // Without this early return, a creature that was never created would still start a
            // cooldown, and a repeated call would restart it.
            if (!created)
            {
                return;
            }
            created = false;


            // This is an exact type match, so subclasses of these types fall through to the
            // default 24-unit branch.
            if (this.GetType() == typeof(GardienFonctions))
            {
                Debug.Log("CREATUREUNIQUE/" + nom + " SetTimeTillReuse: 24");
                time_TillReuse.Set(24, AgendaTimeMarkerType.guardianCanBeReused, "");
            }
            else if (this.GetType() == typeof(XanafiedFonctions))
            {
                Debug.Log("CREATUREUNIQUE/" + nom + " SetTimeTillReuse: 24");
                time_TillReuse.Set(24, AgendaTimeMarkerType.lwXanafiedReuse, nom);
            }
            else if (this.GetType() == typeof(MeduseFonctions))
            {
                Debug.Log("CREATUREUNIQUE/" + nom + " SetTimeTillReuse: 12");
                time_TillReuse.Set(12, AgendaTimeMarkerType.scyphozoaCanBeReused, nom);
            }
            else
            {
                Debug.Log("CREATUREUNIQUE/" + nom + " SetTimeTillReuse: 24");
                time_TillReuse.Set(24, AgendaTimeMarkerType.none, "");
            }
        }


        public virtual void OnVirt()
        {
            // The duplicate is only reported: the method still proceeds and created stays true.
            if (created)
            {
                MSG.AffCriticalInfo("unique creature " + nom + " already created, a duplicate spawn will cause issues");
            }
            created = true;
        }

    }
}
