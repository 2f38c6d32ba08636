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

        IEnumerator ManageEyes()
        {
            while (gameObject.activeSelf)
            {
                eyes.sprite = presentateurTV.GetEyesClosedSprite();
                yield return new WaitForSeconds(Random.Range(0.05f, 0.1f));

                if (Random.Range(0, 2) == 0)
                {
                    eyes.sprite = presentateurTV.GetEyesOpenedDownSprite();
                }
                else
                {
                    eyes.sprite = presentateurTV.GetEyesOpenedUpSprite();
                }

                yield return new WaitForSeconds(Random.Range(0.4f, 3f));
            }
        }
    }
}
