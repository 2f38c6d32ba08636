/*
 * On Start in play mode, instantiates the scene's rat group prefab as a child of this object, so
 * the group is placed relative to this transform.
 */
using IFSCL;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;


namespace IFSCL.RealWorld
{
    public class RatGroupSpawner : MonoBehaviour
    {
        /// <summary>
        /// PRESPAWN must be under this, to spawn
        /// </summary>
        void Start()
        {
            if (Application.isPlaying)
            {
                Spawn();
            }
        }

        void Spawn()
        {
            if (Application.isPlaying)
            {
                Instantiate(GameSceneData.instance.ratGroupContentPrefab, transform);
            }
        }
    }
}
