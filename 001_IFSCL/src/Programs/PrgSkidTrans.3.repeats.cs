using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgSkidTrans
	{

		/// <summary>
		/// In embarkation mode, a character on surface territory needs a pod in range. On any other
		/// territory it needs to be near the ship, and is then selected through SelectLw.
		/// </summary>
		public void SelectAll()
		{
			if (skidTransMode == SkidTransMode.nothing || skidTransMode == SkidTransMode.detranslation)
			{
				foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
				{
					if (item.IsVirt() && item.IsInSkidbladnirOrNavskid(false))
					{
						SelectForTranslation(item);
					}
				}
				if (skidTransMode == SkidTransMode.detranslation)
				{
					graph.OnLwSetForTSL();
				}
			}
			if (skidTransMode == SkidTransMode.embarquement)
			{
				foreach (LyokoGuerrier item2 in LyokoGuerrier.listeLG)
				{
					// Characters that cannot embark are skipped before any range check.
					if (!item2.IsVirt() || !LyokoGuideUtilities.CanEmbark(item2, false))
					{
						continue;
					}
					if (item2.GetGuide(Select: false).territoire.tType == TerritoireType.surface)
					{
						if (item2.GetGuide(Select: false).skidPodProfile.HasPodInRange())
						{
							SelectForEmbarquement(item2);
						}
					}
					else if (item2.GetGuide(Select: true).HasSkidProximity(Embarquement: false))
					{
						SelectLw(item2);
					}
				}
				graph.OnLwSetForEBQ();
			}
			if (skidTransMode != SkidTransMode.detranslation)
			{
				return;
			}
			// Only translated characters with controle equal to IndexLW.NONE are selected for
			// detranslation.
			foreach (LyokoGuerrier item3 in LyokoGuerrier.listeLG)
			{
				if (item3.IsVirt() && item3.IsTranslatedOnReplika() && item3.controle == IndexLW.NONE)
				{
					SelectReplikaLw(item3);
				}
			}
			graph.OnLwSetForDTL();
		}
}
}
