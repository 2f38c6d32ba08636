#if UNITY_EDITOR
using UnityEditor;
#endif
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.AbstractWorld
{
    public partial class Television3D : Camera3D_Manager
    {
        IEnumerator ManageMouth()
        {
            while(gameObject.activeSelf)
            {
                mouth.sprite = presentateurTV.GetMouthClosed();

                yield return new WaitForSeconds(Random.Range(0.2f, 0.7f));

                switch(Random.Range(0, 5))
                {
                    case 0:
                        mouth.sprite = presentateurTV.GetMouthOpenedA();
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        break;

                    case 1:
                        mouth.sprite = presentateurTV.GetMouthOpenedB();
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        break;

                    case 2:
                        mouth.sprite = presentateurTV.GetMouthOpenedB();
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        mouth.sprite = presentateurTV.GetMouthOpenedC();
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        break;

                    case 3:
                        mouth.sprite = presentateurTV.GetMouthOpenedC();
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        yield return new WaitForSeconds(Random.Range(0f, 2f));
                        break;

                    case 4:
                        mouth.sprite = presentateurTV.GetMouthRandom();
                        break;
                }
            }
        }
    }
}
