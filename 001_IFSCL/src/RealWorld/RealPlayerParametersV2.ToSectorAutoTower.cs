/*
 * Swaps the player's character model for the costume named by echangeInit and rebuilds the player
 * rig around it. Values that must outlive the swap are read first. A coroutine then loads the
 * model, and the method polls until it has been applied. After that, the spawned model's children
 * move under this object and its avatar drives this object's animator. Finally, shadows,
 * controllers, the player unit flags, the head look-at, the held item and the case are restored.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using LyokoPluginLoader;
using MalbersAnimations;
using MalbersAnimations.Utilities;
using Sirenix.OdinInspector;
using UnityAsync;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Application = UnityEngine.Application;
using Task = System.Threading.Tasks.Task;
#pragma warning disable CS1998



namespace IFSCL.RealWorld
{
	public partial class RealPlayerParametersV2 : MonoBehaviour
	{
		private async void ToSectorAutoTower(string echangeInit, UnityAction onComplete = null)
		{
			ShadowCastingMode previousCastingMode = model3d_Container.spawnedModel.GetComponentInChildren<Renderer>().shadowCastingMode;
			CharacterBase _chara = characterModel.Character;
			CostumeType _costumeType = characterModel.Costume;

			HandleSpawn previousHandledItem = characterModel.itemHandle;

			bool wasHoldingCase = caseHolder.gameObject.activeSelf;

			// Cleared so the polling loop below waits for this swap rather than passing on a flag
			// left set by an earlier one.
			characterModel.hasBeenApplied = false;

			// A name equal to Southern loads Yumi, and any other name loads Mimi. Enum.Parse
			// throws if echangeInit is not a CostumeType name.
			StartCoroutine(characterModel.SetCharacterCoroutine(echangeInit==CostumeType.Southern.ToString()? CharacterBase.CharacterType.Yumi:CharacterBase.CharacterType.Mimi, (CostumeType)Enum.Parse(typeof(CostumeType), echangeInit)));

			// Checks every 0.1 s and never ends if the flag stays false.
			while (characterModel.hasBeenApplied == false)
			{
				await Awaiters.Seconds(0.1f);
			}
			var animator = model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);

			animator.gameObject.transform.localScale = Vector3.one *0.5f;

			// ToList snapshots the children first, since reparenting them changes the collection
			// being walked.
			foreach (Transform item in model3d_Container.transform.Cast<Transform>().ToList())
			{
				item.SetParent(transform);
			}

			this.animator.avatar = null;
			this.animator.avatar = animator.avatar;
			
			// Only the Animator component is removed; its avatar was already copied onto
			// this.animator.
			Destroy(animator);
			
			model3d_Container.SetShadowMode(previousCastingMode);
			playerAnimator_FPS.UpdateAnimator();
			
			
			AddToClearShotList.OnPlayerCostumeChanged();

			
			playedUnit = RealUnit.GetByCharacter(_chara);
			
			this.animator.runtimeAnimatorController = GetTpsController();
		
			if(playedUnit==null) MSG.AffCriticalInfo("played Unit is Null, realUnit didn't got time to initialize ?");
			else playedUnit.isPlayer = true;
			
			
			
			BubbleThoughtManager.SetCharacter(_chara,_costumeType);
			
			
			
			// When playedUnit is null, every unit ends with isPlayer false.
			foreach (var VARIABLE in RealUnit.listeRu.Where(_ru=> _ru!=null && _ru!=playedUnit))
			{
				VARIABLE.isPlayer = false;
			}
			
			
			if(tpsUserControl)
			{
				var posStateInit = LocationBoundingBox.GetInsidePos(transform.position);
				
				SetLocationProperties(posStateInit);
			}

			var capitalLetter = new BoneRotation()
				{
				bone = this.animator.GetBoneTransform(HumanBodyBones.Head),
				offset = new Vector3(0f, 1f, 0f),
				weight = 0.5f
				} ;

			lookAt.LimitAngle = 180;
			lookAt.Smoothness = 5;
			lookAt.active = false;

			lookAt.Target = null;
			lookAt.Bones = new BoneRotation[] {capitalLetter};
			
			// Stores the rest rotation for the look-at; skipped if the avatar maps no head bone.
			foreach (var bone in lookAt.Bones)
			{
				if (bone.bone != null) 
				{
					bone.initialRotation = bone.bone.transform.localRotation;
				}
			}

			DebugLogList.LogRealPlayer("SET COSTUME " + _costumeType.ToString() + "COMPLETE");

			if (previousHandledItem != null)
			{
				DebugLogList.LogRealPlayer("RETARGET HANDLE");
				GetCharacterModel().itemHandle = previousHandledItem;
			}
			
			if (GetCharacterModel().itemHandle)
			{
				GetCharacterModel().itemHandle.SetPositionUpdate();
			}
			if (wasHoldingCase)
			{
				OnHoldingCase();
			}

			// As an async void method, callers cannot await it; this callback is the only
			// completion signal.
			onComplete?.Invoke();
		}

	}
}
