/*
 * Holds static geography data for the game: a name-and-code list filled at game start, plus
 * helpers keyed on a Continent value. GetRandomCountryId asks GetCountries for the continent's
 * country enum type and draws an id from it. That id is meant to go, with the same continent, to
 * GetCountryEnumString to get a member name. The static lists are shared by every caller and are
 * reset only when OnGameInit runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.Video;

namespace IFSCL
{
	public class GeoData : MonoBehaviour
	{
		/// <summary>
		/// All five lists are cleared before refilling, so calling this again does not duplicate
		/// entries. Only nc_c gets entries here (fifteen pairs), so the other four lists stay empty
		/// after it runs.
		/// </summary>
		public static void OnGameInit()
		{
			nc_c.Clear();
			nc_m.Clear();
			nc_d.Clear();
			nc_f.Clear();
			nc_b.Clear();
			nc_c.Add(new VirtualWorld.NameAndCode("BYSANCE", "DIODORE"));
			nc_c.Add(new VirtualWorld.NameAndCode("CAGLIARI", "TIBERIUS"));
			nc_c.Add(new VirtualWorld.NameAndCode("SAGUNTUM", "MAHARBAL"));
			nc_c.Add(new VirtualWorld.NameAndCode("CASILINUM", "HANNIBAL"));
			nc_c.Add(new VirtualWorld.NameAndCode("MEGARA", "SALAMMBO"));
			nc_c.Add(new VirtualWorld.NameAndCode("SICILY", "BARCAS"));
			nc_c.Add(new VirtualWorld.NameAndCode("LIPARA", "BOODES"));
			nc_c.Add(new VirtualWorld.NameAndCode("GIRGENTI", "MEGELLUS"));
			nc_c.Add(new VirtualWorld.NameAndCode("CANNAE", "PAULLUS"));
			nc_c.Add(new VirtualWorld.NameAndCode("CUMAE", "HIERO"));
			nc_c.Add(new VirtualWorld.NameAndCode("AEGATES", "LUTATIUS"));
			nc_c.Add(new VirtualWorld.NameAndCode("MYLAE", "DUILIUS"));
			nc_c.Add(new VirtualWorld.NameAndCode("TARENTUM", "CATALDE"));
			nc_c.Add(new VirtualWorld.NameAndCode("ECNOMUS", "HANNO"));
			nc_c.Add(new VirtualWorld.NameAndCode("MESSANA", "APPIUS"));
		}

		/// <summary>
		/// The static initializers create these lists empty, so they can be read before OnGameInit
		/// without a null check.
		/// </summary>
		public static List<IFSCL.VirtualWorld.NameAndCode> nc_m = new List<IFSCL.VirtualWorld.NameAndCode>();
        public static List<IFSCL.VirtualWorld.NameAndCode> nc_c = new List<IFSCL.VirtualWorld.NameAndCode>();
        public static List<IFSCL.VirtualWorld.NameAndCode> nc_d = new List<IFSCL.VirtualWorld.NameAndCode>();
        public static List<IFSCL.VirtualWorld.NameAndCode> nc_f = new List<IFSCL.VirtualWorld.NameAndCode>();
        public static List<IFSCL.VirtualWorld.NameAndCode> nc_b = new List<IFSCL.VirtualWorld.NameAndCode>();

        public static int GetRandomCountryId(Continent _continent, bool _excludeFrance) {
            // Get enum type from our main container
            System.Type type = GetCountries(_continent);

            // Get random value from Enum
            int randomCountryId = UnityEngine.Random.Range(0, System.Enum.GetValues(type).Length);
            // When _excludeFrance is set, a draw of 12 is shifted to 13 and every other draw is
            // unchanged. So in that case 13 comes up twice as often as any other id.
            if (_excludeFrance && randomCountryId == 12) randomCountryId++;
            return randomCountryId;
        }

        // Get Countries of specified continent
        public static System.Type GetCountries(Continent _continent) {
            switch (_continent)
            {
                case Continent.africa:
                    return typeof(AfricaCountries);
                case Continent.antarctica:
                    return typeof(AntarcticaCountries);
                case Continent.asia:
                    return typeof(AsiaCountries);
                case Continent.europe:
                    return typeof(EuropeCountries);
                case Continent.northamerica:
                    return typeof(NorthamericaCountries);
                case Continent.southamerica:
                    return typeof(SouthamericaCountries);
                case Continent.oceania:
                    return typeof(OceaniaCountries);
                case Continent.space:
                    return typeof(SpaceCountries);
                case Continent.none: return null;
            }
            return null;
        }

        // Get Country of our provided continent
        public static string GetCountryEnumString(Continent _continent, int _countryID) {
            switch (_continent)
            {
                case Continent.africa:
                    return ((AfricaCountries)_countryID).ToString();
                case Continent.antarctica:
                    return ((AntarcticaCountries)_countryID).ToString();
                case Continent.asia:
                    return ((AsiaCountries)_countryID).ToString();
                case Continent.europe:
                    return ((EuropeCountries)_countryID).ToString();
                case Continent.northamerica:
                    return ((NorthamericaCountries)_countryID).ToString();
                case Continent.southamerica:
                    return ((SouthamericaCountries)_countryID).ToString();
                case Continent.oceania:
                    return ((OceaniaCountries)_countryID).ToString();
                case Continent.space:
                    return ((SpaceCountries)_countryID).ToString();
                case Continent.none: return "undefined";
            }

            return "undefined";
        }

        /// <summary>
        /// _countryID is never read, so every country on a continent gets the same pair. South
        /// America, Oceania and Space all give (1, 1). Continent.none falls through the switch to
        /// (0, 0).
        /// </summary>
        public static Vector2 GetCountryLatitudeLongitude(Continent _continent, int _countryID) {
            switch (_continent)
            {
                case Continent.africa:
                    return new Vector2(6.611111f, 20.939444f);
                case Continent.antarctica:
                    return new Vector2(-75.250973f, -0.071389f);
                case Continent.asia:
                    return new Vector2(36.204823f, 138.252930824f);
                case Continent.europe:
                    return new Vector2(42.546245f, 1.601554f);
                case Continent.northamerica:
                    return new Vector2(37.090240f, -95.712891f);
                case Continent.southamerica:
                    return new Vector2(1f, 1f);
                case Continent.oceania:
                    return new Vector2(1f, 1f);
                case Continent.space:
                    return new Vector2(1f, 1f);
            }

            return new Vector2(0, 0);
        }
    }
}
