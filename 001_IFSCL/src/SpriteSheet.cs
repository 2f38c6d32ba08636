/*
 * Resolves character and item sprites by name from several sources: sprite arrays, DataLoader
 * dictionaries, an Addressables load and Resources paths under BitmapContent/IconsLoad. Most
 * lookups return null when nothing matches, and some also report the miss through
 * MSG.AffCriticalInfo. SetDnaPortrait keeps its loaded sheet in a shared static handle. Once that
 * handle is done, later calls fill the Image at once instead of waiting on a load.
 */
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace IFSCL
{
    public static class SpriteSheet
    {
        /// <summary>
        /// Shared by every SetDnaPortrait call; it stays invalid until the first load is started.
        /// </summary>
        static AsyncOperationHandle<Sprite[]> dnaPortraitHandle;

        public static bool DoExists(IEnumerable<Sprite> spritesheet, string spriteName)
        {
            return spritesheet.Any(sp => sp.name == spriteName);
        }

        /// <summary>
        /// Scans in order and returns the first sprite whose name matches exactly, or null when
        /// none does. Passing withError false makes a miss silent.
        /// </summary>
        public static Sprite GetByName(Sprite[] spritesheet, string spriteName, bool withError = true)
        {
            Sprite _foundSprite = null;
            bool isNotFound = true;

            foreach (Sprite sp in spritesheet)
            {
                if (sp.name == spriteName)
                {
                    isNotFound = false;
                    _foundSprite = sp;
                    break;
                }
            }

			if (isNotFound && withError) MSG.AffCriticalInfo("Sprite " + spriteName + " not found in Spritesheet " + spritesheet);
            return _foundSprite;
        }

        public static Sprite GetByKey_InPortraits(string spriteName)
        {
           // Outside play mode the portrait dictionary is filled on demand first, so editor-time
           // calls can find entries.
           if(!Application.isPlaying) DataLoader.Load_Portraits_NonPlaying();

            Sprite sp;
            if(DataLoader.uiCutscenePortraits.TryGetValue(spriteName, out sp))
            {
				return sp;
			}

			MSG.AffCriticalInfo(spriteName + " not found in DataLoader");
            return null;
        }

        public static Sprite GetByKey_TlsSidePortrait(string spriteName)
        {
            Sprite sp;
            if (DataLoader.tlsSidePortraits.TryGetValue(spriteName, out sp))
            {
                return sp;
            }

            MSG.AffCriticalInfo(spriteName + " not found in DataLoader");
            return null;
        }

        public static void SetDnaPortrait(Image receiver, CharacterBase _chara, bool is3D)
        {
            if (dnaPortraitHandle.IsValid() && dnaPortraitHandle.IsDone)
                SetPortraitBis();
            else
            {
                // The Image is set only inside the callback and only on success, so a failed load
                // leaves its current sprite untouched.
                dnaPortraitHandle = Addressables.LoadAssetAsync<Sprite[]>(GameSceneData.instance.dnaPortrait_sp);
                dnaPortraitHandle.Completed += operation =>
                {
                    if (operation.Status == AsyncOperationStatus.Succeeded)
                        SetPortraitBis();
                };
            }

            void SetPortraitBis()
            {
				// Kiwi is forced to 2D even when a 3D portrait is requested.
				if (_chara == CharacterBase.kiwi) is3D = false;

                if (is3D)
				{
                    // Yumi in costume type 0 gets the B variant, e.g. "sps_dnaPortrait_yumi_3D_B";
                    // every other 3D character gets "_3D".
                    if (_chara == CharacterBase.yumi && LyokoGuerrier.GetByCharacter(_chara).GetLyokoCostumeType() == 0)
						receiver.sprite = GetByName(dnaPortraitHandle.Result, "sps_dnaPortrait_" + _chara.ToString() + "_3D_B");
					else receiver.sprite = GetByName(dnaPortraitHandle.Result, "sps_dnaPortrait_" + _chara.ToString() + "_3D");
				}
					
				else
					receiver.sprite = GetByName(dnaPortraitHandle.Result, "sps_dnaPortrait_" + _chara.ToString() + "_2D");
			}
        }

        public static Sprite GetPhoneAntennaPortrait(string _nomLg)
		{
            return GetByName(DataLoader.telephoneFaces_sp, "sps_telephoneFaces_" + _nomLg);
		}

        public static Sprite GetPhoneIconByName(string _nomLg)
		{
			// The name "jeremie" is respelled so the item lookup searches for "phone" plus the
			// UppercaseFirst form of "jeremy".
			if (_nomLg == "jeremie") _nomLg = "jeremy";

			return InventoryItem.GetByName("phone" + _nomLg.UppercaseFirst()).itemSprite;
		}


		public static Sprite GetHintPortrait(CharacterBase _nm, CostumeType _costumeType)
		{
			// Waldo shares Taldalor's hint portrait.
			if (_nm == CharacterBase.waldo) _nm = CharacterBase.taldalor;

			// Future and Past costumes add a lowercased suffix, e.g. taldalor with Past loads
			// "hintPortrait_taldalor_past".
			if (_costumeType == CostumeType.Future || _costumeType == CostumeType.Past)
				return Resources.Load<Sprite>("BitmapContent/IconsLoad/hintPortrait_" + _nm.ToString() + "_" + _costumeType.ToString().ToLower());

			return Resources.Load<Sprite>("BitmapContent/IconsLoad/hintPortrait_" + _nm.ToString());
		}

		public static Sprite GetHintPortrait_QuickInfo(CharacterBase _nm, CostumeType _costumeType)
		{
			// These remaps run before the costume check, so gfranz with Future loads
			// "hintPortrait_taldalor_future".
			if (_nm == CharacterBase.waldo) _nm = CharacterBase.taldalor;
			if (_nm == CharacterBase.gfranz) _nm = CharacterBase.taldalor;
			if (_nm == CharacterBase.gjeremie) _nm = CharacterBase.jeremie;

			if (_costumeType == CostumeType.Future || _costumeType == CostumeType.Past)
				return Resources.Load<Sprite>("BitmapContent/IconsLoad/hintPortrait_" + _nm.ToString() + "_" + _costumeType.ToString().ToLower());

            // Only sissi has a separate quick-info portrait. It sits after the costume branch, so
            // sissi in Past or Future still gets the costume portrait.
            if (_nm == CharacterBase.sissi) return Resources.Load<Sprite>("BitmapContent/IconsLoad/hintPortrait_" + _nm.ToString() + "_quickInfo");

			return Resources.Load<Sprite>("BitmapContent/IconsLoad/hintPortrait_" + _nm.ToString());
		}
	}
}
