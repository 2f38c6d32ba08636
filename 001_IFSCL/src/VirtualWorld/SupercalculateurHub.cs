/*
 * Keeps every hub of the virtual world in one static list, builds them from save data or by random
 * placement around grid points, and tracks each hub's discovery, connection and crypto state. All
 * creation goes through FinalGeneration, which reuses a pooled instance when the pool has one and
 * derives identifier, name and crypto code from the live list's count, so the order of generation
 * decides them. RazALL_FromRestart empties both lists before a save is rebuilt. Discovery changes
 * are passed on to the cached map object when one is set.
 */
using System.Collections.Generic;
using IFSCL.Save;
using IFSCL.Skid;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.VirtualWorld
{
    public class SupercalculateurHub
    {
        /// <summary>
        /// Pool that FinalGeneration takes from, last entry first; Raz adds each reset hub here.
        /// </summary>
        public static List<SupercalculateurHub> listeSh_Recyclable = new List<SupercalculateurHub>();
        /// <summary>
        /// Live hubs in creation order; each identifier is the hub's index at creation times 13.
        /// </summary>
        public static List<SupercalculateurHub> listeSh = new List<SupercalculateurHub>();
        public Vector3 yADD = Vector3.zero;

        #region HUB PROPS
        public int identifier = -1;
        public string nom = "unnamedHub";

        public bool connected = true;
        public string cryptocode = "XX000";
        public HubVmap cached_vmapObject = null;
        public SMapHub cached_SmapObject = null;
        public Vector3 coordinatesRmap = Vector3.zero;
        public Vector3 coordinatesVmap = Vector3.zero;

        public bool locationDiscovered = false;
        public float tempDistance = 0f;

        public bool cryptocodeCracked = false;

        public SupercalculateurHub()
        {
            // The int overload excludes its maximum, so the offset is between -250 and -1 units.
            // Raz zeroes it, and a pooled hub keeps zero because the constructor does not run
            // again.
            yADD = Vector3.up * Random.Range(-250, 0);
        }
        #endregion

        #region INGAME LOGIC METHODS

        /// <summary>
        /// Only a switch to false triggers OnDisconnected; true just stores the flag.
        /// </summary>
        public void SetConnexionStatus(bool onOff)
        {
            connected = onOff;

            if (connected == false) OnDisconnected();
        }

        public void OnDisconnected()
        {
            // Passes null, so Skidbladnir is notified without a reference to this hub.
            Skidbladnir.instance.OnDestroyedScOrDisconnectedHub(null);
        }

        public void OnSkidbladnir_EndsCryptoSmash()
        {
            cryptocodeCracked = true;
        }


        public void GenerateCryptoCode()
        {
            // Pads to at least three digits: identifier 26 gives "HU026", 1300 gives "HU1300".
            cryptocode = "HU" + string.Format("{0:000}", identifier);
        }
        #endregion

        #region PUBLIC INTERNAL METHODS

        //SHOULD NEVER BE CALLED INGAME!!! ONLY ON SAVE LOAD!
        public static void LoadFromSavegame(VirtualWorldData data)
        {
            // A null save leaves the current hubs untouched.
            if (data == null) return;

            // Clearing first restarts identifiers at 0, so they follow the order of data.hubs.
            RazALL_FromRestart();
            //-------------creation of hub & spawning pos based on a save-----------
            foreach (var scHubDat in data.hubs)
            {
                // Position and flags come from the save; identifier, name and crypto code are
                // recomputed.
                FinalGeneration(scHubDat.coordinatesRmap, scHubDat.locationDiscovered, scHubDat.cryptocodeCracked, scHubDat.connected);
            }

            //-------------- reconstruct vmap and hubs

            VarG.reseauParam.GenerateVmap_Hubs(listeSh);

            // Runs after the hubs and their vmap objects are rebuilt.
            AbstractVirtualWorld.LoadFromSavegame(data);
        }

        /// <summary>
        /// Populates a few extra hubs around centerCoordinatesRmap
        /// </summary>
        public static void GenerateAroundPos(Vector3 centerCoordinatesRmap, Supercalculateur sc = null, bool borderHubs = false)
        {
            //NOTE normal hubs available positions
            List<Vector3> availablePos = SMap3D.Instance.hubSpawnRef.GetAllVector3Copy();

            //--------------Nombre de hubs supplémentaire a générer
            Vector2 supplHubCount = new Vector2(1, 2);
            //if a sc is null, it will generate a couple disordered hubs on openworld
            if (sc == null)
            {
                // Vector2 components are floats, so the float Random.Range is used and its maximum
                // is inclusive.
                supplHubCount = new Vector2(0, 2);
            }
            if (borderHubs)
            {
                supplHubCount = new Vector2(-1, 1);
            }

            // The bound is redrawn on every check. With (1,2) the first pass always runs and the
            // second almost always does, giving 2 hubs; (0,2) gives 1 or 2; (-1,1) gives 0 or 1.
            for (int index = 0; index < Random.Range(supplHubCount.x, supplHubCount.y); index++)
            {
                // Stops the whole call once every offset is used.
                if (availablePos.Count == 0)
                {
                    Debug.LogError("not enough grid positions");
                    return;
                }

                // The int overload excludes Count - 1, so indices run from 0 to Count - 2; with
                // one entry left, Range(0,0) returns 0.
                int randomPos = Random.Range(0, availablePos.Count - 1);
                Vector3 tempRmap = centerCoordinatesRmap + availablePos[randomPos];

                // Removing the offset keeps two hubs from the same call off the same spot.
                availablePos.RemoveAt(randomPos);

                FinalGeneration(tempRmap, false, false, true);
            }
        }

        public static void GenerateInBlanks()
        {
            // Runs once per starting entry, each pass consuming a random grid point with the same
            // index range as above.
            for (int i = VarG.gridPositionsSc.Count - 1; i >= 0; i--)
            {
                int randomPos = Random.Range(0, VarG.gridPositionsSc.Count - 1);

                GenerateAroundPos(VarG.gridPositionsSc[randomPos], null, false);
                VarG.gridPositionsSc.RemoveAt(randomPos);
            }

            // Border points use the (-1,1) count, so each yields at most one hub.
            for (int i = VarG.gridPositionsHubsBorders.Count - 1; i >= 0; i--)
            {
                int randomPos = Random.Range(0, VarG.gridPositionsHubsBorders.Count - 1);

                GenerateAroundPos(VarG.gridPositionsHubsBorders[randomPos], null, true);

                VarG.gridPositionsHubsBorders.RemoveAt(randomPos);
            }
        }
        #endregion
        #region PRIVATE INTERNAL METHODS

        private static void FinalGeneration(Vector3 rMap, bool _locDiscovered = false, bool _cryptoCracked = false, bool _connected = true)
        {
            SupercalculateurHub shub;
            if (listeSh_Recyclable.Count > 0)
            {
                shub = listeSh_Recyclable[listeSh_Recyclable.Count - 1];
                listeSh_Recyclable.Remove(shub);
            }
            else
            {
                shub = new SupercalculateurHub();
            }

            //----------------
            shub.coordinatesRmap = rMap;
            // Example: rMap (2,0,3) with yADD (0,-100,0) gives (2000, -16100, 3000).
            shub.coordinatesVmap = shub.coordinatesRmap * /*Rmap Space Unit Value*/ 1000.0f + shub.yADD + Vector3.down * /*Origin downshift*/ 16000f;

            // Only logs; the hub is still added below.
            if (listeSh.Contains(shub))
            {
                Debug.LogError("liste Sc HUBS already contains hub we tried to create");
            }

            // The third hub (Count 2) gets 26, named "hub_26" with code "HU026".
            shub.identifier = listeSh.Count * 13;
            shub.nom = "hub_" + shub.identifier.ToString();
            shub.GenerateCryptoCode();

            listeSh.Add(shub);

            shub.cryptocodeCracked = _cryptoCracked;
            // Assigned directly, so OnDisconnected does not fire when a hub is created
            // disconnected.
            shub.connected = _connected;

            // Raz hides the vmap object, so a cached one is shown again here.
            if (shub.cached_vmapObject != null)
            {
                shub.cached_vmapObject.gameObject.SetActive(true);
            }

            // Silent, so the map object updates without the feedback a live discovery gives.
            if (_locDiscovered)
            {
                shub.Discover(true);
            }
            else
            {
                shub.Undiscover(true);
            }
        }



        #endregion

        #region EASY REF TO HUB POSITIONS
        /// <summary>
        /// These getters dereference cached_vmapObject without a check, so it must be assigned
        /// before they are called.
        /// </summary>
        public Transform GetTransform_EnterTarget()
        {
            return cached_vmapObject.enterTarget;
        }
        public Transform GetTransform_EnterOrigin()
        {
            return cached_vmapObject.enterOrigin;
        }
        public Transform GetTransform_ExitOrigin()
        {
            return cached_vmapObject.exitOrigin;
        }
        public Transform GetTransform_ExitTarget()
        {
            return cached_vmapObject.exitTarget;
        }

        public Vector3 GetExitTargetNormalized()
        {
            // The height is pinned to the network's flying height, x and z come from the exit
            // target. Example: target x 40, target z 90, network y 0, height 5
            // gives (40,5,90).
            return new Vector3(cached_vmapObject.exitTarget.position.x, VarG.reseau.transform.position.y + VarG.reseau.skidFlyingHeight, cached_vmapObject.exitTarget.position.z);
        }
        #endregion

        public static void RazALL_FromRestart()
        {
            foreach (var hub in listeSh)
            {
                hub.Raz();
            }
            // Raz has already put each hub in the pool, but the pool is cleared too, so the next
            // generation creates fresh instances.
            listeSh.Clear();
            listeSh_Recyclable.Clear();
        }

        public void Raz()
        {
            cryptocodeCracked = false;

            locationDiscovered = false;

            identifier = -1;
            tempDistance = 0f;

            connected = true;

            SupercalculateurHub.listeSh_Recyclable.Add(this);
            cryptocode = "";
            nom = "recyclableHub";
            yADD = Vector3.zero;
            coordinatesRmap = Vector3.zero;
            coordinatesVmap = Vector3.zero;
            // Hidden before the reference is dropped, since the hub no longer reaches it
            // afterwards.
            if (cached_vmapObject != null) cached_vmapObject.gameObject.SetActive(false);
            cached_vmapObject = null;
        }
        public static void ResetAllDiscoveries()
        {
            // Not silent, so each map object gets the normal undiscover call.
            foreach (var item in listeSh)
            {
                if (item.locationDiscovered)
                {
                    item.Undiscover();
                }
            }
        }
        public void Discover(bool silent = false)
        {
            locationDiscovered = true;
            // Unity's object test, so a destroyed map object is skipped like null.
            if (cached_SmapObject) cached_SmapObject.OnDiscovered(silent);
        }

        public void Undiscover(bool silent = false)
        {
            locationDiscovered = false;
            if (cached_SmapObject) cached_SmapObject.OnUndiscovered(silent);
        }

        public static int GetTotalDiscovered()
        {
            int totalDiscovered = 0;
            foreach (var shubDis in SupercalculateurHub.listeSh)
            {
                if (shubDis.IsDiscovered())
                    totalDiscovered++;
            }
            return totalDiscovered;
        }
        public bool IsDiscovered()
        {
            return locationDiscovered;
        }

        public static SupercalculateurHub GetRandom()
        {
            // The int overload excludes Count, so any index is valid; an empty list makes the
            // indexer throw.
            return listeSh[Random.Range(0, listeSh.Count)];
        }
        public void AnimerArrivalFX()
        {
            cached_vmapObject.AnimerArrivalFX();
        }

        public void AnimerActivation()
        {
            cached_vmapObject.AnimerActivation();
        }

        public void AnimerPlongeonFX()
        {
            cached_vmapObject.AnimerPlongeonFX();
        }

        public static void CheckDistanceToDiscover(Vector3 skidWorldPos, float sonarDistance)
        {
            foreach (var hub in listeSh)
            {
                // Uses the vmap object's world position, so every live hub needs one; the distance
                // must be strictly below the sonar range.
                if (!hub.locationDiscovered && Vector3.Distance(hub.cached_vmapObject.transform.position, skidWorldPos) < sonarDistance)
                {
                    hub.Discover();
                }
            }
        }

        public static SupercalculateurHub GetByIdentifier(int _identifier)
        {
            foreach (var hub in listeSh)
            {
                if (hub.identifier == _identifier)
                {
                    return hub;
                }
            }

            // Null when no live hub has that identifier.
            return null;
        }
        public static void DiscoverAll()
        {
            foreach (var hub in listeSh)
            {
                if (!hub.locationDiscovered)
                {
                    // Not silent, unlike the silent discovery used when generating.
                    hub.Discover();
                }
            }
        }

        public static int GetTotal()
        {
            return listeSh.Count;
        }
    }
}
