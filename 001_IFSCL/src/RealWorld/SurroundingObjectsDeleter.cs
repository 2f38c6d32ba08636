using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public class SurroundingObjectsDeleter : MonoBehaviour
	{
		public LayerMask m_LayerMask;

		/// <summary>
		/// Registered on Start and unregistered on OnDestroy, so the list holds only live deleters.
		/// </summary>
		public static readonly List<SurroundingObjectsDeleter> liste = new List<SurroundingObjectsDeleter>();
		public void OnDestroy()
		{
			liste.Remove(this);
		}

		public void Start()
		{
			if(!liste.Contains(this))liste.Add(this);
		}

		public static void Raz_FromRestart()
		{
			liste.Clear();
		}
	
		/// <summary>
		/// Every registered deleter clears the blocks in its own box, whatever tile was created; a
		/// null tile stops the loop.
		/// </summary>
		public static void Delete_OnNewTileCreated(GameObject newTile)
		{
			foreach (SurroundingObjectsDeleter sod in liste)
			{
				if(newTile == null)return;//l'objet a été détruit entre temps
				sod.MyCollisions();
			}
		}
	
		/// <summary>
		/// Only colliders on m_LayerMask whose object name contains "cubeReseau" are destroyed,
		/// inside a box half the local scale in size.
		/// </summary>
		public void RemoveBlocksAround()
		{
			// Here we can build a list of the Colliders that are required to be destroyed
			Collider[] ToBeRemovedBlocks= Physics.OverlapBox(transform.position, transform.localScale / 2, Quaternion.identity,m_LayerMask);
			foreach (Collider t in ToBeRemovedBlocks)
			{
				if (t.gameObject.name.Contains("cubeReseau"))
				{
					Destroy(t.gameObject);
				}
			}
		}

		private void MyCollisions()
		{
			// Here we can build a list of the Colliders that are required to be destroyed
			Collider[] ToBeRemovedBlocks= Physics.OverlapBox(transform.position, transform.localScale / 2, Quaternion.identity,m_LayerMask);
			// Walks the array backwards; Destroy is deferred to the end of the frame either way.
			for (var i = ToBeRemovedBlocks.Length-1; i >= 0; i--)
			{
				if (ToBeRemovedBlocks[i].gameObject.name.Contains("cubeReseau"))
				{
					Destroy(ToBeRemovedBlocks[i].gameObject);
				}
			}
		}
	}
}
