/*
 * Places this instance's character at Carthage or at the Skidbladnir. Each method first checks
 * whether the character's warrior is already virtualized. If it is, the existing guide is moved,
 * or it is handed to the batch call `TryLWBatch_ToSkid`. If not, a new guide is created through
 * `LyokoGuide.Create`. `ToSkid` picks where a new guide appears from the territory of the
 * Skidbladnir's linked guide.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public partial class VirtualProtocols
	{
		private void ToCarthage()
		{
			if (LyokoGuerrier.GetByCharacter(character).IsVirt())
			{
				// The character leaves its vehicle first, so the teleport that follows moves only
				// the guide.
				LyokoGuerrier.GetByCharacter(character).GetGuide(true).vehicleProfile.GetOut_Vehicle(true, false, false);
			}
			if (LyokoGuerrier.GetByCharacter(character).IsVirt())
			{
				LyokoGuerrier.GetByCharacter(character).GetGuide(true).DirectTeleport(VarG.carthage, null, default(Vector3), true);
			}
			else
			{
				LyokoGuide.Create(character.ToString(), CRDManager.C("carthage", "arena", false), 0, true, false, false);
			}
		}

		private void ToSkid(SeaVehicle _forcedSV = null)
		{
			// Inside `VarG.reseau`, a new guide starts at the linked guide's local position. In
			// any other territory it starts at the world position of that territory's first
			// emplacement.
			if (VarG.skidbladnir.linkedLGuide.GetTerritoire() == VarG.reseau)
			{
				CRDManager cRDManager = CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.transform.localPosition, false);
				Debug.Log("TERRITOIRE FOUND = " + cRDManager.GetTerritoire());
				if (LyokoGuerrier.GetByCharacter(character).IsVirt())
				{
					LyokoGuerrierUtils.TryLWBatch_ToSkid(new List<LyokoGuerrier> { LyokoGuerrier.GetByCharacter(character) }, _forcedSV, false);
				}
				else
				{
					LyokoGuide.Create(character.ToString(), CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.transform.localPosition, false), 0, true, true, true, _forcedSV, null);
				}
			}
			else if (LyokoGuerrier.GetByCharacter(character).IsVirt())
			{
				LyokoGuerrierUtils.TryLWBatch_ToSkid(new List<LyokoGuerrier> { LyokoGuerrier.GetByCharacter(character) }, _forcedSV, false);
			}
			else
			{
				// Index 0 needs the territory to have at least one emplacement, or this line
				// throws.
				LyokoGuide.Create(character.ToString(), CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.GetTerritoire().listeEmplacements[0].transform.position, false), 0, true, true, true, _forcedSV, null);
			}
		}
	}
}
