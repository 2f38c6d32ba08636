/*
 * Releases a held box. Only in the holding-box state with a model present, it unspawns and drops
 * the held item, clears the animator flag and resets the unique animation state.
 */
using UnityEngine;
using Cinemachine;
using IFSCL.Save;
using IFSCL.RealWorld;
using DG.Tweening;
using IFSCL;

namespace IFSCL.RealWorld {
public class RealPlayerAnimStates : MonoBehaviour
{
    public void OnUnHoldingBox()
    {
        if (uniqueAnimParameter == UniqueAnimParam.holdingBox)
        {
            if (charaModel == null)
            {
                return;
            }

            if (charaModel.itemHandle != null)
            {
                charaModel.itemHandle.UnspawnRepos();
                charaModel.itemHandle = null;
            }

            Debug.Log("OnUnHoldingBox");
            animator.SetBool("HoldingBox", false);
            uniqueAnimParameter = UniqueAnimParam.none;
        }
    }
    }
}
