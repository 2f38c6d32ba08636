/*
 * Loads a character prefab through Addressables, builds it under this object and sets up its
 * CharacterModel and Animator. In play mode the static charactersBeingSpawned counter goes up for
 * each load started and down when a load finishes, fails or a pending handle is released, so it
 * counts loads still in flight. Spawn first calls DeleteContent, which removes child objects,
 * releases the held handle and shows the placeholder mesh again; OnCompleteSpawnLoad hides it once
 * the model exists. In edit mode Spawn only clears content and does not load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using DG.Tweening;
using UnityEngine.AI;

namespace IFSCL.Cutscenes
{
	[ExecuteInEditMode]
	public class CutsceneCharacterSpawner : MonoBehaviour
	{

		public bool isPlayer;
		public CharacterBase character;

		public CostumeType costumeType = CostumeType.EarthS3;
		public bool addCostumePrefix = false;
		public MeshFilter meshFilter;
		public MeshRenderer meshRenderer;
		public GameObject spawned;
		public bool applyRootMotion;
		public bool autoSpawn = false;
		public bool useRigidBodyAndCollider =true;
		public BaseAnimPauses defaultAnimPose;
		public bool animalSeat = false;
		public static int charactersBeingSpawned = 0;
		/// <summary>
		/// Fires every time the character model has been spawned (helper real).
		/// </summary>
		public event System.Action OnSpawned;

		AsyncOperationHandle<UnityEngine.Object> handle;


		/// <summary>
		/// In edit mode a player spawner uses jeremie instead of reading RealPlayerParametersV2.
		/// </summary>
		CharacterBase GetCharaOrPlayerChara()
		{
			if(isPlayer)
			{
				if(!Application.isPlaying)
					return CharacterBase.jeremie;
				else
					return RealPlayerParametersV2.instance.playedUnit.character;
			}
			else
				return character;
		}


		/// <summary>
		/// Mirrors GetCharaOrPlayerChara; a player spawner gets EarthS3 in edit mode.
		/// </summary>
		CostumeType GetCostumeOrPlayerCostume()
		{
			if(isPlayer)
			{
				if(!Application.isPlaying)
					return CostumeType.EarthS3;
				else
					return RealPlayerParametersV2.instance.costumeType;
			}
			else
				return costumeType;
			
		}
		
		
		/// <summary>
		/// Runs from the load's Completed callback, after spawned has been set.
		/// </summary>
		void OnCompleteSpawnLoad()
		{
			if(animalSeat)
			{
				// PRE_LOAD_NonPlaying is tried when the instance is missing; the second check
				// skips the animator swap if it is still null.
				if(GameSceneData.instance == null)
				{
					GameSceneData.PRE_LOAD_NonPlaying();
				}
				if(GameSceneData.instance != null)
				{
				spawned.GetComponent<Animator>().runtimeAnimatorController = GameSceneData.instance.sittingDogAnimator;
				}
			}
			
			// Example: "jeremie_EarthS3(Clone)" becomes "jeremie_EarthS3".
			spawned.name = spawned.name.Replace("(Clone)","");
			
			// BaseAnimPauses.none keeps the prefab's own default pose.
			if(defaultAnimPose!=BaseAnimPauses.none)
			spawned.GetComponent<CharacterModel>().defaultAnimPose = defaultAnimPose;
			
			spawned.GetComponent<CharacterModel>().forceRootMotion = applyRootMotion;
			spawned.GetComponent<CharacterModel>().linkSpawner = this;
			if(applyRootMotion)
			{
				spawned.GetComponent<Animator>().applyRootMotion = true;
			}

			if(!useRigidBodyAndCollider)
			{
				spawned.GetComponent<CharacterModel>().useRigidBodyAndCollider=false;
			}

			// Hides the placeholder mesh; DeleteContent turns it back on.
			meshRenderer.enabled = false;
			spawned.transform.localPosition = new Vector3(0,0,0);
			spawned.transform.localRotation = Quaternion.identity;
			
			spawned.GetComponent<CharacterModel>().spawnedFromAutoPose = true;
			if(Application.isPlaying)
			{
				// Balances the increment made in Spawn, which also happens only in play mode.
				CutsceneCharacterSpawner.charactersBeingSpawned--;
				Debug.Log("decrease charactersBeingSpawned ("+spawned.name+")");}
			OnSpawned?.Invoke();
		}
		
		
		/// <summary>
		/// With forced false, an existing model is kept; forced true deletes it and loads again.
		/// </summary>
		public void Spawn(bool forced = false)
		{
			if(!Application.isPlaying)
			{
			if(spawned) 
			{
				if(defaultAnimPose!=BaseAnimPauses.none)
				spawned.GetComponent<CharacterModel>().defaultAnimPose = defaultAnimPose;
			}
			}

			if(spawned && !forced)
				return;
			

			DeleteContent();
			
			DebugLogList.LogCutscene("SPAWN character: "+GetCharaOrPlayerChara().ToString());
			
			
			// Example: character jeremie with costume EarthS3 gives ".../jeremie_EarthS3.prefab".
			string path = "Assets/AddressableAssets/SkinnedMeshPrefabs/"+ GetCharaOrPlayerChara().ToString().ToLower()+ "_" + GetCostumeOrPlayerCostume().ToString() +".prefab";
			
			if(Application.isPlaying)
			try
			{
				if(handle.IsValid())
				{
					// A load still pending was counted when it started, so it is uncounted before
					// its handle is released.
					if(!handle.IsDone)
					{
					CutsceneCharacterSpawner.charactersBeingSpawned--;
					Debug.Log("decrease charactersBeingSpawned ("+GetCharaOrPlayerChara().ToString()+")");
					}
					Addressables.Release(handle);
				}
				handle = Addressables.LoadAssetAsync<UnityEngine.Object>(path);
				handle.Completed += operation => {
					if (operation.Status == (AsyncOperationStatus.Succeeded))
					{
						spawned = GameObject.Instantiate(operation.Result, transform) as GameObject;

						OnCompleteSpawnLoad();
					}
					else
					{CutsceneCharacterSpawner.charactersBeingSpawned--;
						Debug.LogError("Asset for " + path + " failed to load.");}
					
				};
				// Counted after the callback is attached; the failure branch and
				// OnCompleteSpawnLoad each decrement once.
				CutsceneCharacterSpawner.charactersBeingSpawned++;

			}

			catch (Exception)
			{
				// If the load call throws, no model is recorded.
				spawned = null;
				Debug.LogError("cannot spawn " + path );
			}
			
		}
		
		
		void RespawnOnValueChange()
		{
		}
		
		
		private void OnDrawGizmosSelected()
		{
		}
		
		public void OnEnable()
		{
			// Auto-spawn is skipped in edit mode and while the application is quitting.
			if(autoSpawn && Application.isPlaying &&!VarG.isQuittingApplication)
				Spawn();
		}
		
		public void DeleteContent()
		{
			CharacterModel charactermodel = GetComponentInChildren<CharacterModel>(true);
			if(charactermodel!=null && charactermodel.itemHandle != null)
			{
				charactermodel.itemHandle.Unspawn_RepositionBack();
				charactermodel.itemHandle = null;
			}

			var children = new List<GameObject>();
			// Enumerates the direct children of this object, inactive ones included; the check
			// leaves out this transform itself.
			foreach (Transform child in GetComponentInChildren<Transform>(true)) 
			{
				if(child != this.transform )
					children.Add(child.gameObject);
			}
			// Destroy is deferred to the end of the frame; the editor path uses DestroyImmediate.
			if (Application.isPlaying)
				children.ForEach(child => Destroy(child));
			else
				children.ForEach(child => DestroyImmediate(child));
			
			if(handle.IsValid())
			{
				if(Application.isPlaying && !handle.IsDone)
					CutsceneCharacterSpawner.charactersBeingSpawned--;
				Addressables.Release(handle);
			}
			
			meshRenderer.enabled = true;
			spawned = null;

		}

		/// <summary>
		/// Releases a handle still held at destruction and uncounts it if the load never finished.
		/// </summary>
		public void OnDestroy()
		{
			if (handle.IsValid() == false)
			{
				return;
			}
			
			if(!handle.IsDone)
			{
			CutsceneCharacterSpawner.charactersBeingSpawned--;
			Debug.Log("decrease charactersBeingSpawned onDestroy");}
			Addressables.Release(handle);
		}
		
	}
	
}
