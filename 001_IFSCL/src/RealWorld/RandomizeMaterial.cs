/*
 * Picks one material at random from the array and assigns it as the target renderer's shared
 * material, on Start or whenever Randomize is called. An empty array throws at the index.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

namespace IFSCL.RealWorld
{
    public class RandomizeMaterial : RandomBehaviour
    {
        public Renderer targetRenderer;
        public Material[] materials;

        public void Start()
        {
            Randomize();
        }

        public override void Randomize()
        {
            targetRenderer.sharedMaterial = materials[Random.Range(0, materials.Length)];
        }
    }
}
