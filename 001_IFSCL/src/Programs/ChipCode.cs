/*
 * Keeps one shared ChipCode per chip content type in the static liste, each with a calibration
 * flag that save data can restore. PRE_LOAD rebuilds the list, and lookups go through GetByEnum.
 * When the calibration of a chip sitting in its matching lab reader changes, the change is passed
 * to that reader and OnAnyChange runs. OnAnyChange refreshes the map, towers, guide and guardian
 * listeners, and can restart a load-progress fill that rises from 0 to 1 over about five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using LanvoVo;
using UnityEngine;

namespace IFSCL.Programs;

public class ChipCode
{
    /// <summary>
    /// Empties the list before creating the five instances, because each constructor appends
    /// itself. Without the Clear, a second call would leave duplicates, and GetByEnum would return
    /// the first match, which is the stale one.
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

    public readonly ChipContentType codeType;
    public bool calibrated = true;

    public ChipCode(ChipContentType _chipType)
    {
        codeType = _chipType;

        if (Application.isPlaying)
            liste.Add(this);

        else
            liste.Add(this);
    }

    /// <summary>
    /// Does nothing when the value is unchanged. Listeners and the reader are told only when this
    /// chip is in its destined reader; otherwise only the flag changes.
    /// </summary>
    public void SetCalibration(bool onOff)
    {
        if (calibrated == onOff)
            return;

        calibrated = onOff;

        if (IsInDestinedReader())
        {
            OnAnyChange(true);
            GetDestinedReader().SetCalibration(calibrated);
        }
    }

    public static void OnAnyChange(bool vmapRecoFxAllowed = true)
    {
        if (!ProgramsBridge.allPrgLoaded)
            return;

        if (vmapRecoFxAllowed)
        {
            Debug.Log("OnAnyChange | vmapRecoFxAllowed= " + vmapRecoFxAllowed);

            // Restarts the fill at 0 and starts a new dtf run; newChipLoadFill is the public value
            // that rises from there.
            newChipLoadFill = 0;
            loadNewChipCC = null;
            loadNewChipCC ??= GameScene.Instance.StartCoroutine(dtf());
            
            ProgramsBridge.vmapOnChipChange?.Invoke();
        }
        else
        {
            ProgramsBridge.vmapUpdateChipStates?.Invoke();
        }

        if (AbstractVirtualWorld.instance)
            AbstractVirtualWorld.instance.fxTarget.OnTowerChipChanged();
        Tour.OnTowerChipChanged();
        LyokoGuide.OnEntityChipChanged();
        if (VarG.gardienFonction)
            VarG.gardienFonction.OnEntityChipChanged();
    }

    public static float newChipLoadFill;
    private static Coroutine loadNewChipCC;
    
    /// <summary>
    /// Adds 0.01 every 0.05 s, so the fill reaches 1 after about 100 steps, roughly five seconds,
    /// and then clears the coroutine handle.
    /// </summary>
    static IEnumerator dtf()
    {
        while (newChipLoadFill < 1f)
        {
            newChipLoadFill += .01f;
            yield return new WaitForSeconds(.05f);
        }
        loadNewChipCC = null;
    }


    /// <summary>
    /// Outside play mode, each call builds a new instance instead of searching. In play mode, it
    /// returns the first instance of the matching type, or null with an error unless canBeNull is
    /// set.
    /// </summary>
    public static ChipCode GetByEnum(ChipContentType _contentType, bool canBeNull = false)
    {
        if (!Application.isPlaying)
        {
            DebugLogList.LogSoftwareCode("temp chipCode generated");
            return new ChipCode(_contentType);
        }

        if (liste == null || liste.Count == 0)
            Debug.LogError("chipCode list is empty");

        if (liste != null)
            foreach (var chipCode in liste.Where(prg => prg.codeType == _contentType))
                return chipCode;

        if (!canBeNull)
            Debug.LogError("couldn't find chipCode of type " + _contentType);
        return null;
    }

    public static readonly List<ChipCode> liste = new();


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

    public static void LoadFromGameSave(ChipCodeData data)
    {
        if (data == null)
            return;

        // Saved entries are matched by the enum's integer value. The break stops at the first
        // match, so a duplicate saved entry is ignored, and a chip with no entry keeps its current
        // flag.
        foreach (var chipCode in liste)
            foreach (var chipCodeData in data.listeChip)
                if (chipCodeData != null)
                    if (chipCodeData.codeType == (int) chipCode.codeType)
                    {
                        chipCode.LoadCode(chipCodeData);
                        break;
                    }
    }


    private void LoadCode(ChipCodeSubData data)
    {
        calibrated = data.calibrated;
    }

    /// <summary>
    /// Each content type maps to one fixed reader of the lab; a type outside these five gives null.
    /// </summary>
    public RealWorld.LecteurChip GetDestinedReader()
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
        }

        return null;
    }

    public bool IsInDestinedReader()
    {
        // True only when the reader exists, holds an item, and that item's chip content has this
        // same type. An item without chip content yields null and so false.
        return GetDestinedReader() != null && GetDestinedReader().HasCurrentItem() && GetDestinedReader().currentItem.GetChipContent()?.codeType ==
               codeType;
    }
    
    public bool IsInDestinedReader_And_Calibrated()
    {
        return calibrated && IsInDestinedReader();
    }
}
