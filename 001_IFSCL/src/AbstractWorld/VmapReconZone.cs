/*
 * Places a recon zone on the virtual map around a sector position and, each frame, measures the
 * Skidbladnir's distance to it, moving the estimated marker toward a hidden true container as the
 * ship gets closer. SpawnZone instantiates the prefab and calls Setup, which registers the zone in
 * the static listeRz and leaves it inactive; it then asks SMap3D for a miniature. Discover
 * activates the zone so Update runs: it drives the particle colour, tells Skidbladnir when it
 * enters or leaves, and once amount drops below 0.05 calls RetrieveRecon. RetrieveRecon hands the
 * find to the matching Navskid and tears the zone down through Raz. Static helpers reset, reveal
 * or purge every registered zone.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.Skid;

namespace IFSCL.AbstractWorld
{
    [ExecuteInEditMode]
    public class VmapReconZone : MonoBehaviour
    {
        /// <summary>
        /// Registry of every set-up zone: Setup adds to it, Raz and OnElementDemater remove from
        /// it, and RAZ_FromRestart empties it.
        /// </summary>
        public static List<VmapReconZone> listeRz = new List<VmapReconZone>();

        public GameObject estimatedContainer;
        public GameObject trueContainer;
        public GameObject estimatedZoneScaler;
        public Transform estimatedZoneBase;
        public GameObject trueZoneScaler;
        public Vector3 originalScale = new Vector3(3000, 100, 3000);
        public Vector3 originalWorldPos = Vector3.zero;
        public float distanceFromTrueContainer = 100;
        public float distanceFromOriginalEstimatedContainer = 100;
        public float baseDistance = 1000;
        public float sizeRatio = 2200;

        public Vector3 skidbladnirWorldPosition;

        public ParticleSystem navskidReconParticle;
        public ParticleSystemRenderer particleSystemRenderer;

        public float amount;

        public GameObject skidTemp;

        public bool foundStatus;

        public LyokoElement linkedElement;

        public bool locationDiscovered;

        public Vector3 coordinatesRmap;

        public Vector3 coordinatesVmap;

        public float colorLerp;

        /// <summary>
        /// Setup runs before the miniature is requested, so the zone's coordinates and registration
        /// are already set when SMap3D receives it.
        /// </summary>
        public static VmapReconZone SpawnZone(Vector3 _rmapSectorPosition, float _radius = 3000, LyokoElement lc = null)
        {
            GameObject gObj = GameObject.Instantiate(GameSceneData.instance.vmapReconZone);
            VmapReconZone vmrz = gObj.GetComponent<VmapReconZone>();

            vmrz.Setup(_rmapSectorPosition, _radius, lc);

            SMap3D.Instance.SpawnReconZoneMiniature(gObj.GetComponent<VmapReconZone>());

            return (gObj.GetComponent<VmapReconZone>());
        }

        /// <summary>
        /// Passing true for _fromSupersonar skips the SMapReconZone notification. This method then
        /// notifies SMap3D itself, and the control graph of each Navskid whose reconZone is this
        /// zone.
        /// </summary>
        public void ConfirmDiscovery()
        {
            Discover(false, true);
            SMap3D.Instance.OnNewReconZoneDiscovered();
            foreach (Navskid n in Navskid.listeNavskid)
            {
                if (n.reconZone == this)
                {
                    PrgNavskidControl.GetByNavskid(n).graph.OnReconZoneDiscovered();
                }
            }
        }

        public static void ResetAllDiscoveries()
        {
            foreach(VmapReconZone rz in listeRz)
            {
                if (rz.locationDiscovered)
                {
                    rz.Undiscover(true);
                }
            }
        }

        public static void DiscoverAll()
        {
            foreach (VmapReconZone rz in listeRz)
            {
                if (!rz.locationDiscovered)
                {
                    rz.Discover(true, false);
                }
            }
        }

        public static void OnElementDemater(LyokoElement _element)
        {
            // Walks backwards because both Remove and Raz take entries out of listeRz. Zones with
            // no linked element are torn down along with those linked to _element.
            for (int i = listeRz.Count - 1; i >= 0; i--)
            {
                if (listeRz[i] == null)
                {
                    listeRz.Remove(listeRz[i]);
                }
                else if (listeRz[i].linkedElement == null || listeRz[i].linkedElement == _element)
                {
                    listeRz[i].Raz();
                }
            }
        }

        public static void RAZ_FromRestart()
        {
            listeRz.Clear();
        }

        public void Setup(Vector3 _rmapSectorPosition, float _radius = 3000, LyokoElement lc = null)
        {
            coordinatesRmap = _rmapSectorPosition;
            // Vmap coordinates are the sector position times 1000, so sector (1, 0, -2) sits at
            // local (1000, 0, -2000) under the network object.
            coordinatesVmap = _rmapSectorPosition * 1000;
            this.transform.SetParent(VarG.reseau.transform);
            linkedElement = lc;
            this.transform.localPosition = coordinatesVmap;
            // Read after parenting and positioning, so Update measures distances from the zone's
            // starting world centre.
            originalWorldPos = transform.position;
            // Only X and Z take the radius; Y keeps the base's current height, so the default
            // gives (3000, y, 3000).
            originalScale = new Vector3(_radius, estimatedZoneBase.transform.localScale.y, _radius);
            estimatedContainer.transform.localPosition = Vector3.zero;
            estimatedZoneScaler.transform.localScale = originalScale;
            estimatedZoneBase.transform.localScale = originalScale;
            distanceFromTrueContainer = 999;
            trueContainer.SetActive(false);
            foundStatus = false;
            estimatedZoneScaler.GetComponent<MeshRenderer>().material.SetInt("Pulse", 0);
            // The zone stays hidden, and its Update does not run, until Discover activates it.
            gameObject.SetActive(false);
            navskidReconParticle.gameObject.SetActive(false);
            listeRz.Add(this);
        }

        public void DBG_TP_SkidToZone()
        {
            VarG.skidbladnir.GetGuide().transform.position = transform.position;
        }

        public void DBG_TP_SkidToZoneCenter()
        {
            VarG.skidbladnir.GetGuide().transform.position = trueContainer.transform.position;
        }

        public bool IsDiscovered()
        {
            return locationDiscovered;
        }

        public void OnDisable()
        {
            // If the Skidbladnir is in this zone, it keeps pointing at the zone but loses the
            // found flag.
            if (Skidbladnir.instance && Skidbladnir.instance.inReconZone == this)
            {
                Skidbladnir.instance.inReconZone = this;
                Skidbladnir.instance.inReconZoneFound = false;
            }
        }

        /// <summary>
        /// Unregisters and destroys the zone, so it must not be called while a foreach is running
        /// over listeRz.
        /// </summary>
        public void Raz()
        {
            if (Skidbladnir.instance)
            {
                Skidbladnir.instance.ExitOrEndRecon(this);
            }
            gameObject.SetActive(false);
            if (SMapReconZone.GetRm_Object(this))
            {
                SMapReconZone.GetRm_Object(this).Raz();
            }
            listeRz.Remove(this);
            GameObject.Destroy(gameObject);
        }

        public void Update()
        {
            // With skidTemp set, the SkidbladnirVmap position is used if it exists, otherwise
            // skidTemp's; without skidTemp, the origin is used.
            if (skidTemp != null)
            {
                if (SkidbladnirVmap.instance != null)
                {
                    skidbladnirWorldPosition = SkidbladnirVmap.instance.transform.position;
                }
                else
                {
                    skidbladnirWorldPosition = skidTemp.transform.position;
                }
            }
            else
            {
                skidbladnirWorldPosition = Vector3.zero;
            }

            distanceFromOriginalEstimatedContainer = Vector3.Distance(skidbladnirWorldPosition, originalWorldPos);
            // The true distance is measured only within baseDistance of the starting centre;
            // beyond that, 9999 keeps amount high.
            if (distanceFromOriginalEstimatedContainer < baseDistance)
            {
                distanceFromTrueContainer = Vector3.Distance(skidbladnirWorldPosition, trueContainer.transform.position);
            }
            else
            {
                distanceFromTrueContainer = 9999;
            }

            float distanceFromEstimated = Vector3.Distance(skidbladnirWorldPosition, estimatedContainer.transform.position);
            // Using distanceFromEstimated as the clamp minimum makes amount the larger of the two
            // distances over sizeRatio. For example, true 500 and estimated 300 give 500 / 2200 ≈
            // 0.227.
            amount = Mathf.Clamp(distanceFromTrueContainer, distanceFromEstimated, 99999) / sizeRatio;

            // Below 0.25, which is about 550 units at the default sizeRatio, colorLerp runs from 0
            // to 1. For example, 0.227 gives InverseLerp(0.25, 0, 0.227) ≈ 0.092.
            bool inParticleRange = amount < 0.25f;
            if (inParticleRange)
            {
                colorLerp = Mathf.InverseLerp(0.25f, 0f, amount);
            }
            // In edit mode only the colour is previewed; Skidbladnir is left alone.
            if (!Application.isPlaying)
            {
                Color editorColor = inParticleRange ? Color.Lerp(Color.black, Color.white, colorLerp) : Color.black;
                particleSystemRenderer.material.SetColor("_BaseColor", editorColor);
            }

            if (Application.isPlaying && Skidbladnir.instance)
            {
                if (inParticleRange)
                {
                    navskidReconParticle.gameObject.SetActive(true);
                    particleSystemRenderer.material.SetColor("_BaseColor", Color.Lerp(Color.black, Color.white, colorLerp));
                }
                else
                {
                    particleSystemRenderer.material.SetColor("_BaseColor", Color.black);
                    navskidReconParticle.gameObject.SetActive(false);
                }

                // An amount below 0.99 (about 2178 units) counts as inside the zone, and below
                // 0.05 (about 110 units) as found.
                if (amount < 0.99f)
                {
                    Skidbladnir.instance.EnterRecon(this);
                    Skidbladnir.instance.inReconZoneFound = amount < 0.05f;
                }
                else
                {
                    Skidbladnir.instance.ExitOrEndRecon(this);
                }
            }

            // The estimate freezes once foundStatus is set.
            if (!foundStatus)
            {
                Lerp();
            }
            // Retrieval happens only in play mode and ends the zone through Raz.
            if (amount < 0.05f && !foundStatus && Application.isPlaying)
            {
                RetrieveRecon();
            }
        }

        public void Lerp()
        {
            // The factor is 1 - amount clamped to 0..1. At amount 1 or more the marker sits at the
            // centre with originalScale; at amount 0.4 it is 60% of the way to the true
            // container's position and scale.
            estimatedContainer.transform.localPosition = Vector3.Lerp(Vector3.zero, trueContainer.transform.localPosition, Mathf.Clamp(1f - amount, 0f, 1f));
            estimatedZoneScaler.transform.localScale = Vector3.Lerp(originalScale, trueZoneScaler.transform.localScale, Mathf.Clamp(1f - amount, 0f, 1f));
        }

        /// <summary>
        /// locationDiscovered is what ResetAllDiscoveries and DiscoverAll check, so it must change
        /// together with the active state.
        /// </summary>
        public void Discover(bool silent, bool _fromSupersonar)
        {
            locationDiscovered = true;
            gameObject.SetActive(true);
            if (!_fromSupersonar)
            {
                SMapReconZone.GetRm_Object(this).OnDiscovered(silent);
            }
        }

        /// <summary>
        /// Unlike Discover, this always notifies the map counterpart.
        /// </summary>
        public void Undiscover(bool silent = false)
        {
            locationDiscovered = false;
            SMapReconZone.GetRm_Object(this).OnUndiscovered(silent);
            gameObject.SetActive(false);
        }

        public void RetrieveRecon()
        {
            foundStatus = true;
            estimatedZoneScaler.GetComponent<MeshRenderer>().material.SetInt("Pulse", 1);
            // Looks up the Navskid by the linked element's name, so linkedElement must be set when
            // the zone is found.
            Navskid.GetNavskidByName(linkedElement.nom, false).RetrieveFromReconZone();
            Raz();
        }
    }
}
