using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL;
using UnityEngine;
using static DebugLogList;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;


namespace IFSCL.Programs
{
	/// <summary>
	/// <para>Program that manage the skidbladnir embarquement/replika depackaging and translation</para>
	/// </summary>
	public partial class PrgSkidTrans
	{

		public void SelectLw(LyokoGuerrier _lg)
		{
			if ( _lg != null ) LogSkTrans("_lg: " + _lg.nomTraduit);
			if (skidTransMode == SkidTransMode.debarquement)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (dbqSelection.Contains(_lg)) break;
						dbqSelection.Add(_lg);
						break;
					}
				}
			}
			else if (skidTransMode == SkidTransMode.translation)
			{
				foreach (var item in graph.btnSkidLw)
				{
					if (item.lgREF == _lg)
					{
						if (tslSelection.Contains(_lg)) break;
						tslSelection.Add(_lg);
						break;
					}
				}

				graph.OnLwSetForTSL();
			}
			else if (skidTransMode == SkidTransMode.embarquement)
			{
				graph.OnLwSetForEBQ();
			}
			else if (skidTransMode == SkidTransMode.detranslation)
			{
				if (!dtlSelection.Contains(_lg))
				{
					dtlSelection.Add(_lg);
				}
				graph.OnLwSetForDTL();
			}

			UpdateUserButtonsOnly();
			PlayOneShot(BanqueSonore.instance.data.skTransSelect);
		}
}
}
