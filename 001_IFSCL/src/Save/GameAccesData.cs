/*
 * Holds the saved form of the virtual world: the remaining map grid positions, a 64-slot array
 * with one SC_SubData per supercomputer, the list ID of the morphed replika and the garage vehicle
 * status. Each SC_SubData keeps one supercomputer's fields as plain values, with enums stored as
 * ints. AddSectors fills its sectors list with one SC_sec_SubData per Territoire, and
 * Supercalculateur.LoadFromSavegame reads them back by index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.VirtualWorld;



namespace IFSCL.Save
{

	public class VirtualWorldData
	{
		public VirtualWorldData()
		{
			superc = new SC_SubData[64];
			for (int i = 0; i < superc.Length; i++)
			{
				superc[i] = new SC_SubData();
			}
		}

public	List<Vector3> gridPositionsSc = new List<Vector3>();


SC_SubData[] m_scs;



		public SC_SubData[] superc
		{
			get
			{
				// Rebuilds 64 fresh entries when the array is missing or every slot is null, so
				// readers never get either case; an array with only some null slots is returned
				// unchanged.
				if (m_scs == null || m_scs.ToList().TrueForAll(t => t == null))
				{
					m_scs = new SC_SubData[64];
					for (int i = 0; i < m_scs.Length; i++)
					{
						m_scs[i] = new SC_SubData();
					}
				}
				return m_scs;

			}
			set
			{
				m_scs = value;
			}
		}

		public int replikaMorphListID;

			public int garageSkidVbs;

	}


	public class SC_SubData
	{
		/// <summary>
		/// The default -1 matches no list index, so GetSC_ByListId returns null and
		/// LoadFromSavegame skips any slot that was never filled.
		/// </summary>
		public int sc_id = -1;

		/// <summary>
		/// LoadFromSavegame destroys the supercomputer for 0 and creates it for 1, 2 or 3; any
		/// other value leaves its status alone.
		/// </summary>
		public int vbs = (int)(SC_vbs.notCreated);

		public bool isDisc = false;
		public bool canBeFnd = false;
		public bool hadOneTowerDocked = false;

		public string crc = "crcZERO";

        public bool crcc = false;
		public int countryID = 12; //AUCUN

		/// <summary>
		/// LoadFromSavegame applies this position unless it equals Vector3.one, so the zero default
		/// is applied as is.
		/// </summary>
		public Vector3 crdRMap = Vector3.zero;
		public Vector2 crdMt = Vector2.zero;

		/// <summary>
		/// A value of -1 makes LoadFromSavegame leave the core shield untouched.
		/// </summary>
		public float aHP = 0.96f;
		public int acn = 0;
		public int sc_worldId = 0;

				public string coPass;
				public string coName;
				public string nomLoaded;
				public string passwordLoaded;

		public string repSectorRef = "tech";
		public int repLayoutSeed = 0;

		public List<SC_sec_SubData> sectors = new List<SC_sec_SubData>();
		public int maze_vbs = (int)(SC_vbs.notCreated);



		/// <summary>
		/// Appends one entry per Territoire in list order; LoadFromSavegame gives sectors[e] to the
		/// e-th Territoire, so both lists must keep the same order.
		/// </summary>
		public void AddSectors(Supercalculateur _sc)
		{
			if(_sc.listeTerritoires[0] == null)
			Debug.LogError("erreur 4 "+_sc.nom);

			foreach (Territoire _se in _sc.listeTerritoires)
			{
				SC_sec_SubData _uSec = new SC_sec_SubData();

				_uSec.vbs = (int)_se.GetStatus();

				// Only created sectors record patrol and tower values; any other status saves the
				// patrol as shutDownFull and keeps the other defaults.
				if (_se.GetStatus() == VirtualBuildStatus.created)
				{
							if (_se.automaticUpdate)
				{
					_uSec.lfw = (int)_se.janitorLw;
								_uSec.tw_vbs = (int)_se.towerM_minitourelles.GetStatus();

								Debug.Log("for sec " + _se.nom + " tow statuts- onSC load: " + _se.towerM_minitourelles.tTowers[0].GetVirtualBuildStatus() + " " + _se.towerM_minitourelles.tTowers[1].GetVirtualBuildStatus()+" "+_se.towerM_minitourelles.tTowers[2].GetVirtualBuildStatus());


					_uSec.ani = 1;


							var isMG = _se.GetKinBase_MG();

							if (_se.canWildKinSpawnOnIt && isMG != null)
				{
					_uSec.mgV = (int)isMG.GetStatus();
								_uSec.mgWasDestroyed = (int)isMG.DestroyedByAutomaticEvent;
				}

							var isEv = _se.GetEvictor();

							// An evictor counts only while its GameObject is active in the
							// hierarchy; otherwise -1 and notCreated mark it as absent.
							if( _se.canWildKinSpawnOnIt && isEv != null && isEv.gameObject.activeInHierarchy)
				{
					_uSec.evc = isEv.nid;
								_uSec.ev_vbs = (int)isEv.GetStatus();
				}
				else
				{
					_uSec.evc = -1;
								_uSec.ev_vbs = (int)SC_vbs.notCreated;
				}

							if (_se.GetKinInsideDET())
				{
					_uSec.idet = 1;
								_uSec.det_vbs = (int)_se.GetDET().GetStatus();
				}
				else
				{
					_uSec.idet = 0;
								_uSec.det_vbs = (int)SC_vbs.notCreated;
				}


				}
				else
				{

					_uSec.lfw = (int)_se.janitorLw;
								_uSec.tw_vbs = (int)_se.towerM_minitourelles.GetStatus();

			}


				}
				else
				{
					_uSec.lfw = (int)PatrolLW.shutDownFull;

				}

				sectors.Add(_uSec);
			}
			// Unity's object-to-bool check treats a missing or destroyed maze manager as
			// notCreated.
			maze_vbs = (_sc.mazeManager ? (int)_sc.mazeManager.GetStatus() : (int)SC_vbs.notCreated);
			}
	}



	public enum SC_vbs
	{
     notCreated = 0,

		normal,
		marked,
		unstable,
		cryptocodeReplaced,
		replaced,
		occupiedByReplika,
		inDestruction,
      created,
		mz_normal,
		mz_inRenferme,
		mz_InConstruction,
		mz_desactive,
		inreanalyse,

	}

	public class SC_sec_SubData
	{

		public int vbs = (int)(SC_ss_vbs.notCreated);
		public int lfw = (int)(PatrolLW.normal);


        public int tw_vbs = (int)(ToggleWeather.normal);


        public int ani = 0;
        public int evc = -1;
        public int ev_vbs = (int)SC_vbs.notCreated;
		public int mgV = (int)SC_vbs.notCreated;
		public int mgWasDestroyed = (int)SC_vbs.notCreated;

        public int idet = 0;
        public int det_vbs = (int)SC_vbs.notCreated;



		public int janitorUserAligned = 0;




	}
	public enum SC_ss_vbs
	{
		notCreated,
		normal,
		reactive
	}



}
