/*
 * Holds a goal's identifier string and a type code that selects how getNom builds its display
 * text.
 */
using UnityEngine;


namespace IFSCL.Database
{
	public class Objectif
	{
		private string nom = "";
		private string ids = "";
		public int type;
		public Objectif(string IDS = "", string NOM = "", int TYPE = 0)
		{
			nom = NOM;
			type = TYPE;
			ids = IDS;
		}

		public string getids()
		{
			return ids;
		}
		public void extendName(int a)
		{
		}
		public string getNom()
		{

			// Type 0 puts nom after the "motTour" word, type 1 ignores nom, and any other type
			// gets "sansNOM".
			if (type == 0)
			{
				return MSG.GetWord("motTour") + " " + nom;

			}
			else if (type == 1)
			{

				return MSG.GetWord("extremité territoire");
			}
			else return "sansNOM";
		}

		public void setIDS(string newIDS)
		{
			ids = newIDS;
		}
	}
}
