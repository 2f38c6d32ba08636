/*
 * Every frame, moves and rotates movableTransform to the per-character data for the handle's
 * target spawner: element 0 is the local position, element 1 the Euler rotation.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
	public class HS_ReposPerChara : MonoBehaviour
	{
		public HandleSpawn handleSpawn;
		public Transform movableTransform;

		void Update()
		{
			movableTransform.transform.localPosition = GameSceneData.GetHS_ReposPerCharaData(handleSpawn.targetCharaSpawner.character)[0];
			movableTransform.transform.localRotation = Quaternion.Euler(GameSceneData.GetHS_ReposPerCharaData(handleSpawn.targetCharaSpawner.character)[1]);
		}
	}
}
