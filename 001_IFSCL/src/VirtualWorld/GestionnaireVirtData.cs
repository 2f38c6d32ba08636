/*
 * Holds one placement in the virtual world: a territory, local coordinates, optional tower,
 * vehicle and warrior references, and a skid flag. Setters write the three public floats, then
 * rebuild the private vector that both getters read. World coordinates apply the territory's graph
 * transform to it.
 */
using System.Linq;
using UnityEngine;
using Cinemachine;

namespace IFSCL.VirtualWorld
{
	public class GestionnaireVirtData
	{
		public Territoire territoire;
		public float coordonneesX;
		public float coordonneesZ;
		public float coordonneesY;
		
		/// <summary>
		/// Both coordinate getters read only this vector, so writing the public floats directly
		/// leaves it unchanged.
		/// </summary>
		private Vector3 coordonnees = Vector3.zero;
		public Tour tour;
		public OverVehicle overv;
		public LyokoGuerrier lg;

		public bool skid;
	
		public Vector3 GetCrdLocal()
		{
		    return coordonnees;
		}

		public Vector3 GetCrdWorld()
		{
			if (territoire == null)
				MSG.AffCriticalInfo("GestionnaireVirtData missing sector");
			return territoire.graph.transform.TransformPoint(coordonnees);
		}

		public void SetAll(Vector3 v3, Territoire t = null, Tour tt = null, bool _isSkid = false)
		{
		    coordonneesX = v3.x;
			coordonneesY = v3.y;
			coordonneesZ = v3.z;
			coordonnees = new Vector3(coordonneesX, coordonneesY, coordonneesZ);
			territoire = t;
			tour = tt;
			skid = _isSkid;
		}

		public void SetAll(Vector3 v3, string territoireName = "", Tour tt = null, bool _isSkid = false)
		{
		    SetAll(v3, Territoire.GetByName(territoireName), tt, _isSkid);
		}

	    public void SetAll_FromLG(LyokoGuide LG)
	    {
	        Vector3 v3 = LG.GetCrdToVirt(false);

	        coordonneesX = v3.x;
	        // The guide's y goes to Z and its z goes to Y, so a guide vector (1, 2, 3) is stored
	        // as X=1, Y=3, Z=2.
	        coordonneesZ = v3.y;
	        coordonneesY = v3.z;
	        coordonnees = new Vector3(coordonneesX, coordonneesY, coordonneesZ);
            territoire = LG.GetTerritoire();
	        tour = null;
	        skid = false;
	    }

		public void raz()
		{
			territoire = null;
			coordonneesX = 0f;
			coordonneesZ = 0f;
			coordonneesY = 0f;
			coordonnees = new Vector3(coordonneesX, coordonneesY, coordonneesZ);
			tour = null;
			// Unlike SetAll, the reset also clears the vehicle and warrior references.
			overv = null;
			lg = null;
			skid = false;
		}

		public bool isComplete()
		{
			//il faut au moins l'adresse de base pour le placement.
			if (territoire)
			{
				return true;
			}
			return false;
		}

		public string GetData()
		{
			// string.Join writes null entries as empty strings, so a missing territory makes the
			// result start with a space.
			return string.Join(" ", new string[] { ((object)territoire)?.ToString(), ((coordonneesX)).ToString(), ((coordonneesY)).ToString(), ((coordonneesZ)).ToString(), ((object)tour)?.ToString(), ((object)lg)?.ToString(), ((object)overv)?.ToString() });
		}
	}
}
