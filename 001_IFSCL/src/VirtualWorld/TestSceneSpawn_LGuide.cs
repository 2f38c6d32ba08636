/*
 * Test-scene helper whose Create spawns a jeremie guide on the scene's mountain territory at this
 * object's position and keeps the result in created.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class TestSceneSpawn_LGuide : MonoBehaviour
    {
        public LyokoGuide created = null;
        private void Create()
        {
            created = LyokoGuide.Create(Lex.jeremie.ToString(), CRDManager.C(GameObject.Find("GetTerritoireMountain").GetComponent<Territoire>(), transform.position, false),2);
        }
    }
}
