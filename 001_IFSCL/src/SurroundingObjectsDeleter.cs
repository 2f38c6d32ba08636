using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public class SurroundingObjectsDeleter : MonoBehaviour
    {
        /// <summary>
        /// Static registry shared by every instance; it is emptied only by Raz_FromRestart or by
        /// each component's own OnDestroy.
        /// </summary>
        public static List<SurroundingObjectsDeleter> liste = new List<SurroundingObjectsDeleter>();
        
        public LayerMask m_LayerMask;
        
        // Start is called before the first frame update
        public void Start()
        {
            // The Contains check keeps one entry per component even if Start runs again.
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
        }

        public static void Raz_FromRestart()
        {
            liste.Clear();
        }

        public void OnDestroy()
        {
            // Dropping the entry here keeps later tile events from reaching a destroyed component.
            liste.Remove(this);
        }

        /// <summary>
        /// Every registered component clears its own box; with an empty registry nothing happens.
        /// </summary>
        public static void Delete_OnNewTileCreated(GameObject newTile)
        {
            foreach (var l in liste)
            {
                if (newTile == null) return; // If the select tile is becoming a null
                l.MyCollisions();
            }
        }

        /// <summary>
        /// The box is axis-aligned with half-extents of half the local scale, so a scale of (2,2,2)
        /// checks a 2-unit cube. Only colliders on m_LayerMask count, and Destroy takes effect
        /// after the current frame's update.
        /// </summary>
        public void RemoveBlocksAround()
        {
            // delete the surrounded cube
            Collider[] hitColliders = Physics.OverlapBox(transform.position, transform.localScale / 2f, Quaternion.identity, m_LayerMask);
            foreach (var hitCollider in hitColliders)
            {
                // when there is a tile with index
                if (hitCollider.gameObject.name.Contains("cubeReseau"))
                {
                    // destroy the surrounding cube selecton
                    Destroy(hitCollider.gameObject);
                }
            }
        }

        private void MyCollisions()
        {
            //use the OverlapBox to detect if there are any other colliders within this box area.
            //Use the GameObject's centre, half the size (as a radius) and rotation. This creates an invisible box around your GameObject.
            Collider[] hitColliders = Physics.OverlapBox(
                transform.position,
                transform.localScale / 2f,
                Quaternion.identity,
                m_LayerMask
            );
            // delete the surrounded cube
            for (int i = hitColliders.Length - 1; i >= 0; i--)
            {
                // when there is a tile with index
                if (hitColliders[i].gameObject.name.Contains("cubeReseau"))
                {
                    // destroy the surrounding cube selecton
                    Destroy(hitColliders[i].gameObject);
                }
            }
        }
    }
}
