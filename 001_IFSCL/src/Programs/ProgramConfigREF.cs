/*
 * Asset describing one program: its name, group, OS uses, remote and CD options, and layout.
 * PRE_LOAD loads every such asset under the DatabasePRG resources folder into one shared static
 * array, and GetByEnum looks names up in it. The other helpers turn the osUse flags into a target
 * array or an inspector colour, and map the name to a program class by reflection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
	[Serializable]
	[CreateAssetMenu(fileName = "ProgramConfigREF", menuName = "Evdevo/ProgramConfigREF")]
	public class ProgramConfigREF : ScriptableObject
	{
		/// <summary>
		/// Shared cache filled lazily by PRE_LOAD and reused by every GetByEnum call.
		/// </summary>
		public static ProgramConfigREF[] listeLoaded;

		[SerializeField]
		public ProgramConfigName nom;

		public ProgramGroup group;

		[SerializeField]
		public KFocusType kFocusType;

		public bool needLyokoConnexion;

		public Vector2 basePos;

		[SerializeField]
		public bool uninstallable = true;

		public OsUse osUse = OsUse.INIT | OsUse.PC | OsUse.LYOKO | OsUse.MOBILE | OsUse.PC_ON_TABLET | OsUse.MOBILE_PHONE;

		public bool scRemote = true;

		public RemoteFeatureType remoteType;

		public bool requireCD;

		public bool hasPcVariant;

		public int instancesCount;

		public bool minCornerIcons;

		/// <summary>
		/// Builds the targets in a fixed order from the set flags; note that MOBILE_PHONE maps to
		/// OSTarget.MOBILE and PC_ON_TABLET to OSTarget.Tablet.
		/// </summary>
		public OSTarget[] GetOsRestriction_AsArray()
		{
			List<OSTarget> list = new List<OSTarget>();
			if (osUse.HasFlag(OsUse.LYOKO))
			{
				list.Add(OSTarget.LYOKO);
			}
			if (osUse.HasFlag(OsUse.MOBILE_PHONE))
			{
				list.Add(OSTarget.MOBILE);
			}
			if (osUse.HasFlag(OsUse.PC))
			{
				list.Add(OSTarget.PC);
			}
			if (osUse.HasFlag(OsUse.INIT))
			{
				list.Add(OSTarget.INIT);
			}
			if (osUse.HasFlag(OsUse.MOBILE_TABLET))
			{
				list.Add(OSTarget.PC_MOBILE_TABLET);
			}
			if (osUse.HasFlag(OsUse.PC_ON_TABLET))
			{
				list.Add(OSTarget.Tablet);
			}
			return list.ToArray();
		}

		public void Setup(ProgramConfigName _nom)
		{
			nom = _nom;
		}

		public Color GetGUIColor()
		{
			// Red marks a name containing "none" or one that MSG gives no window title for; the
			// title is looked up twice, once per check.
			if (nom.ToString().Contains("none") || MSG.GetWindowTitleName(nom.ToString()) == "" || MSG.GetWindowTitleName(nom.ToString()) == null)
			{
				return Color.red;
			}
			return Color.white;
		}

		/// <summary>
		/// Variant names of the overvehicle, scan card, individual scanner and resolve programs
		/// share one class each. Any other name becomes Prg plus the name with its first letter
		/// uppercased, e.g. "foo" gives IFSCL.Programs.PrgFoo. Type.GetType returns null when no
		/// such type exists.
		/// </summary>
		public Type GetProgramClassType()
		{
			if (nom == ProgramConfigName.ovehiculeEau || nom == ProgramConfigName.ovehiculeIce || nom == ProgramConfigName.ovehiculeVent)
			{
				return Type.GetType("IFSCL.Programs.PrgOvervehicule, IFSCL.Programs");
			}
			switch (nom)
			{
			case ProgramConfigName.scanBlack:
			case ProgramConfigName.scanRed:
			case ProgramConfigName.scanWhite:
				return Type.GetType("IFSCL.Programs.PrgScanCard, IFSCL.Programs");
			default:
				switch (nom)
				{
				case ProgramConfigName.scannerIndiv:
				case ProgramConfigName.scannerIndivRed:
				case ProgramConfigName.scannerIndivBlack:
					return Type.GetType("IFSCL.Programs.PrgScannerIndiv, IFSCL.Programs");
				default:
					switch (nom)
					{
					case ProgramConfigName.resolveLyoko:
					case ProgramConfigName.resolvevolcano:
					case ProgramConfigName.resolveactiefilms:
					case ProgramConfigName.resolveAntartique:
						return Type.GetType("IFSCL.Programs.PrgResolve, IFSCL.Programs");
					default:
						return Type.GetType("IFSCL.Programs.Prg" + StringExtensions.UppercaseFirst(nom.ToString()) + ", IFSCL.Programs");
					}
				}
			}
		}

		public Color GetOsUseColor()
		{
			// HasFlag with the combined mask is true only when every one of those flags is set.
			// Otherwise the first match among LYOKO, MOBILE_PHONE and PC picks the colour, and
			// magenta covers the rest.
			if (osUse.HasFlag(OsUse.INIT | OsUse.PC | OsUse.LYOKO | OsUse.MOBILE | OsUse.PC_ON_TABLET | OsUse.MOBILE_PHONE))
			{
				return Color.white;
			}
			if (osUse.HasFlag(OsUse.LYOKO))
			{
				return Color.green;
			}
			if (osUse.HasFlag(OsUse.MOBILE_PHONE))
			{
				return Color.cyan;
			}
			if (osUse.HasFlag(OsUse.PC))
			{
				return Color.yellow;
			}
			return Color.magenta;
		}

		public Color GetRemoteColor()
		{
			// Red when the program is remote-enabled but has no LYOKO use, black when it has
			// neither; any LYOKO program is white.
			if (!osUse.HasFlag(OsUse.LYOKO))
			{
				if (scRemote)
				{
					return Color.red;
				}
				return Color.black;
			}
			return Color.white;
		}

		public static void PRE_LOAD()
		{
			// Loads only when the cache is null, empty, or its first entry reads as null under
			// Unity's overloaded == for a destroyed object.
			if (listeLoaded.IsNullOrEmpty() || listeLoaded[0] == null)
			{
				listeLoaded = Resources.LoadAll<ProgramConfigREF>("DatabasePRG/");
			}
		}

		public static ProgramConfigREF GetByEnum(ProgramConfigName _refName)
		{
			PRE_LOAD();
			if (listeLoaded == null)
			{
				MSG.AffCriticalInfo("programConfigREFlist is NULL");
				return null;
			}
			ProgramConfigREF[] array = listeLoaded;
			// Linear scan; if two assets share a name, the first in load order wins.
			foreach (ProgramConfigREF programConfigREF in array)
			{
				if (programConfigREF.nom == _refName)
				{
					return programConfigREF;
				}
			}
			MSG.AffCriticalInfo("cannot find REF " + _refName);
			return null;
		}
	}
}
