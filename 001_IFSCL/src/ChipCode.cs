/*
 * Keeps one shared registry of chip codes, one for each content type, and each code carries a
 * calibration flag. PRE_LOAD rebuilds the registry with five codes, GetByEnum finds a code by
 * type, and save data overwrites the flags type by type. When calibration changes while a chip of
 * that type sits in its reader, OnAnyChange notifies the map, tower, guide and guardian code. It
 * also starts a coroutine that ramps newChipLoadFill from 0 to 1. Each content type maps to a
 * fixed reader on LabLocManager.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using IFSCL.Save;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public class ChipCode
    {
        /// <summary>
        /// Shared by all instances: the constructor appends every new ChipCode here, including the
        /// ones GetByEnum creates outside play mode.
        /// </summary>
        public static readonly List<ChipCode> liste = new List<ChipCode>();
        public readonly ChipContentType codeType;
        public bool calibrated = true;
        /// <summary>
        /// Fill progress: OnAnyChange resets it to 0, and LoadNewChipRoutine raises it in steps of
        /// 0.01 until it reaches 1.
        /// </summary>
        public static float newChipLoadFill = 0;
        /// <summary>
        /// Handle of the running fill coroutine; it stays non-null while the routine runs, so
        /// OnAnyChange starts at most one at a time.
        /// </summary>
        static UnityEngine.Coroutine loadNewChipCC;

        /// <summary>
        /// The list is cleared first, so repeated calls, such as those from both RAZ methods, leave
        /// five entries rather than piling up duplicates.
        /// </summary>
        public static void PRE_LOAD()
        {
            liste.Clear();
            liste.TrimExcess();
            new ChipCode(ChipContentType.networkEntity);
            new ChipCode(ChipContentType.networkHub);
            new ChipCode(ChipContentType.sectorEntity);
            new ChipCode(ChipContentType.sectorTower);
            new ChipCode(ChipContentType.holoscan);
        }

        public ChipCode(ChipContentType _chipType)
        {
            codeType = _chipType;
            if (UnityEngine.Application.isPlaying)
            {
                liste.Add(this);
            }
            else
            {
                liste.Add(this);
            }
        }

        /// <summary>
        /// Acts only on an actual change; the notifications and the reader update run only when a
        /// chip of this type is currently in its reader.
        /// </summary>
        public void SetCalibration(bool onOff)
        {
            if (calibrated != onOff)
            {
                calibrated = onOff;
                if (IsInDestinedReader())
                {
                    OnAnyChange();
                    GetDestinedReader().SetCalibration(calibrated, true);
                }
            }
        }

        /// <summary>
        /// Does nothing until ProgramsF.allPrgLoaded is true. With vmapRecoFxAllowed true, it
        /// resets the fill, starts the fill routine if none is running, and calls the map graph's
        /// OnChipChange. With false, it only refreshes chip states on the map's locator. The tower,
        /// guide and guardian notifications follow in both cases.
        /// </summary>
        public static void OnAnyChange(bool vmapRecoFxAllowed = true)
        {
            if (ProgramsF.allPrgLoaded)
            {
                if (vmapRecoFxAllowed)
                {
                    UnityEngine.Debug.Log("OnAnyChange | vmapRecoFxAllowed= " + vmapRecoFxAllowed);
                    newChipLoadFill = 0;
                    // If a fill routine is already running, the reset of newChipLoadFill above
                    // makes that routine climb again from zero instead of starting a second one.
                    if (loadNewChipCC == null)
                    {
                        loadNewChipCC = GameScene.Instance.StartCoroutine(LoadNewChipRoutine());
                    }
                    ProgramsF.GetA_SC<PrgVMap>().graph.OnChipChange();
                }
                else
                {
                    ProgramsF.GetA_SC<PrgVMap>().graph.rawLocator.UpdateChipStates();
                }

                if (AbstractVirtualWorld.instance)
                {
                    AbstractVirtualWorld.instance.fxTarget.OnTowerChipChanged();
                }
                Tour.OnTowerChipChanged();

                LyokoGuide.OnEntityChipChanged();
                if (VarG.gardienFonction)
                {
                    VarG.gardienFonction.OnEntityChipChanged();
                }
            }
        }
        /// <summary>
        /// Outside play mode, it returns a new code on every call instead of searching. In play
        /// mode, it returns the first registry entry of the requested type, or null, and logs an
        /// error for null unless canBeNull is true.
        /// </summary>
        public static ChipCode GetByEnum(ChipContentType _contentType, bool canBeNull = false)
        {
            if (!UnityEngine.Application.isPlaying)
            {
                DebugLogList.LogSoftwareCode("temp chipCode generated");
                return new ChipCode(_contentType);
            }
            else
            {
                if (liste == null || liste.Count == 0)
                {
                    UnityEngine.Debug.LogError("chipCode list is empty");
                }

                if (liste != null)
                {
                    foreach (var _chipCode in liste.Where(prg => prg.codeType == _contentType))
                    {
                        return _chipCode;
                    }
                }

                if (!canBeNull)
                {
                    UnityEngine.Debug.LogError("couldn't find chipCode of type " + _contentType);
                }
                return null;
            }
        }
        public static void RAZ_FromRestart()
        {
            PRE_LOAD();
            newChipLoadFill = 0;
        }
        public static void RAZ_duringGame()
        {
            PRE_LOAD();
            newChipLoadFill = 0;
        }

        /// <summary>
        /// Save entries are matched to registry codes by the enum's int value. For each code, only
        /// the first non-null matching entry is applied, and codes with no entry keep their current
        /// flag. Null data leaves everything unchanged.
        /// </summary>
        public static void LoadFromGameSave(ChipCodeData data)
        {
            if (data == null)
            {
                return;
            }
            foreach (var chipPrg in liste)
            {
                foreach (ChipCodeSubData subCode in data.listeChip)
                {
                    if (subCode != null && subCode.codeType == (int)chipPrg.codeType)
                    {
                        chipPrg.LoadCode(subCode);
                        break;
                    }
                }
            }
        }
        void LoadCode(ChipCodeSubData data)
        {
            calibrated = data.calibrated;
        }

        /// <summary>
        /// Fixed mapping: sectorEntity to A, sectorTower to B, networkEntity to C, networkHub to D,
        /// holoscan to E; any other type returns null.
        /// </summary>
        public LecteurChip GetDestinedReader()
        {
            switch (codeType)
            {
                case ChipContentType.sectorEntity:
                    return LabLocManager.instance.chipReaderA;
                case ChipContentType.sectorTower:
                    return LabLocManager.instance.chipReaderB;
                case ChipContentType.networkEntity:
                    return LabLocManager.instance.chipReaderC;
                case ChipContentType.networkHub:
                    return LabLocManager.instance.chipReaderD;
                case ChipContentType.holoscan:
                    return LabLocManager.instance.chipReaderE;
                default:
                    return null;
            }
        }

        /// <summary>
        /// True only when the reader exists, holds an item, and that item's chip content has this
        /// code's type; null content compares unequal, giving false.
        /// </summary>
        public bool IsInDestinedReader()
        {
            return GetDestinedReader() != null && GetDestinedReader().HasCurrentItem() ? GetDestinedReader().currentItem.GetChipContent()?.codeType == codeType : false;
        }

        public bool IsInDestinedReader_And_Calibrated()
        {
            return calibrated ? IsInDestinedReader() : false;
        }

        /// <summary>
        /// Adds 0.01 every 0.05 s of scaled time, so starting from 0 it takes about 100 steps to
        /// reach 1. Clearing the handle at the end lets the next OnAnyChange start a fresh routine.
        /// </summary>
        internal static System.Collections.IEnumerator LoadNewChipRoutine()
        {
            while (newChipLoadFill < 1)
            {
                newChipLoadFill += 0.01f;
                yield return new UnityEngine.WaitForSeconds(0.05f);
            }
            loadNewChipCC = null;
        }
    }
}
