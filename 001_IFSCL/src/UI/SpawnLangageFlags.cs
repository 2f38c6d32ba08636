/*
 * Waits for the game's preload to finish, then fills a fixed set of flag objects from either the
 * text or the voice language list, showing one flag per listed language and hiding any extra
 * flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class SpawnLangageFlags : MonoBehaviour
    {
        public bool forVoices;
        public List<GameObject> langageFlags = new List<GameObject>();
        public bool spawnWithoutSelection;

        // Start is called before the first frame update
        private void Start()
        {
            StartCoroutine(LaunchScene());
        }


        public IEnumerator LaunchScene()
        {
            // Polls once per physics step, so the language lists are read only after
            // GamePreInit.fullyLoaded is true.
            while (!GamePreInit.fullyLoaded)
            {
                yield return new WaitForFixedUpdate();
            }

	    string[] langagesTemp = VarG.langagesListe;
	    if(forVoices){
		langagesTemp = VarG.langagesVoicesListe;
	    }


            for (int i = 0; i < langageFlags.Count; i++)
            {
                // With five flags and three languages, flags 0 to 2 are set up and shown, and
                // flags 3 and 4 are hidden.
                if (i < langagesTemp.Length)
                {
                    langageFlags[i].GetComponentInChildren<FlagButton>().SetupFlag(i, forVoices, spawnWithoutSelection);
		    langageFlags[i].GetComponent<Image>().overrideSprite = FlagSprite.Get(langagesTemp[i]).sprite;
                    langageFlags[i].SetActive(true);
                }
                else
                {
                    langageFlags[i].SetActive(false);
                }
            }
        }
    }
}
