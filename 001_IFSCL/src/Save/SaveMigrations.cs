using System;
using System.Collections.Generic;
using IFSCL.Database;
using UnityEngine;
using System.Linq;
using LanvoVo;

namespace IFSCL.Save
{
	public static class SaveMigrations
	{
		// Liste des migrations à appliquer si on en a besoin sur la sauvegarde
		static readonly List<(int from, Action<TotalSave> upgrade)> migrations = new() {
		};

		public static void Run(TotalSave data)
		{
			// A null save is ignored.
			if (data == null) return;

			foreach (var (from, upgrade) in migrations)
			{
				// Each step bumps the version by one, so list entries in ascending order let one
				// run chain several upgrades.
				if (data.saveSchemaVersion == from)
				{
					upgrade(data);
					data.saveSchemaVersion = from + 1;
				}
			}
		}

	}
}
