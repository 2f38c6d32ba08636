/*
 * Holds an objective's kind, stored name and identifier string, and builds its display label from
 * the kind: type 0 puts a localized word before the stored name, and type 1 uses a fixed localized
 * phrase.
 */
namespace IFSCL
{
    public class Objectif
    {
        public int type = 0;

        private string nom = "";

        private string ids = "";

        public Objectif(string IDS = "", string NOM = "", int TYPE = 0)
        {
            nom = NOM;
            type = TYPE;
            ids = IDS;
        }

        public void extendName(int a)
        {
        }

        public string getNom()
        {
            if (type == 0)
            {
                return MSG.GetWord("motTour") + " " + nom;
            }
            if (type == 1)
            {
                return MSG.GetWord("extremité territoire");
            }
            // Any type other than 0 or 1 falls back to this literal and ignores the stored name.
            return "sansNOM";
        }

        public string getids()
        {
            return ids;
        }

        public void setIDS(string newIDS)
        {
            ids = newIDS;
        }
    }
}
