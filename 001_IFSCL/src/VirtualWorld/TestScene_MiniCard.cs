/*
 * Test-scene bootstrap. Start loads data, adds a Supercalculateur named lyoko and starts Wait.
 * Wait polls once per second until GamePreInit.fullyLoaded is set, and only then initialises and
 * creates the scene's mountain territory on scLyoko.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class TestScene_MiniCard : MonoBehaviour
    {
        public Supercalculateur scLyoko;
        void Start()
        {
            DataLoader.Initialiser();

            scLyoko = gameObject.AddComponent<Supercalculateur>();
            scLyoko.Initialisation("lyoko", _continent: Continent.europe, _canbeFound: true, _discoveredOnStartup: true);
            StartCoroutine(Wait());

        }

        public IEnumerator Wait()
        {
            while (!GamePreInit.fullyLoaded)
            {
                MSG.AffDebugInfo("gamepreinit not ready, too soon to init mountain");
                yield return new WaitForSeconds(1);
            }
            GameObject.Find("GetTerritoireMountain").GetComponent<Territoire>().Initialisation(Lex.mountain.ToString(),new Vector2Int(90,345),scLyoko, TerritoireType.surface,true,true).Creer(true);
        }
    }
}
