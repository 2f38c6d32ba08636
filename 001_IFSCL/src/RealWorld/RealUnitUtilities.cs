/*
 * Static helpers over the shared RealUnit.listeRu registry. They hide and restore units' real
 * guides around cutscenes that ask for it, filter units by location or world, refresh translated
 * names, create phone and real guides, and switch the game-wide Earth costume. OnCutsceneStarted
 * and OnCutsceneEnded share disabledUnits, so an end call restores the units recorded by the last
 * start. SetAverageCostume_ForEveryone stores the average costume that InitRealGuides and
 * GetAverageCostumeSuffix read. ForceCostumeUpdate applies a costume to guides that already exist.
 */
using System.Collections.Generic;
using IFSCL.Cutscenes;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RealUnitUtilities
    {
        public static RealGuide latestXanaMonsterCreated = null;

        #region Cutscene hide

        public static void OnCutsceneStarted(CutsceneContainer _container) {
            if (_container.hideRealUnits) {
                // A fresh list is made on each hiding start. Every unit is recorded, even one
                // without a guide, because the end handler checks for a guide again before
                // reactivating it.
                disabledUnits = new List<RealUnit>();
                foreach (var realUnit in RealUnit.listeRu)
                {
                    disabledUnits.Add(realUnit);
                    if (realUnit.GetRealGuide() != null) {
                        realUnit.GetRealGuide().gameObject.SetActive(false);
                    }
                }
            }
        }

        public static void OnCutsceneEnded(CutsceneContainer _container)
        {
            if (_container.hideRealUnits)
            {
                // Walks the recorded list rather than listeRu, so units added during the cutscene
                // are not touched. Each recorded guide is activated whatever its state was before
                // the cutscene.
                foreach (var realUnit in disabledUnits) {
                    if (realUnit.GetRealGuide() != null) {
                        realUnit.GetRealGuide().gameObject.SetActive(true);
                    }
                }

                // Emptied rather than replaced. An end call with hideRealUnits set but no matching
                // start then finds nothing to restore.
                disabledUnits.Clear();
            }
        }
        #endregion

        #region At location
        public static List<RealUnit> GetAll_InLocation(LocationProperty _location)
        {
            List<RealUnit> res = new List<RealUnit>();

            foreach (var r in RealUnit.listeRu) {
                // Compares the location objects with ==, and every match is collected, not just
                // the first.
                if (r.GetLocation (false) == _location) {
                    res.Add (r);
                }
            }

            return res;
        }

        public static bool IsThere_InLocation(LocationProperty _location) {
            foreach (var r in RealUnit.listeRu) {
                // Stops at the first unit found, so an empty registry gives false.
                if (r.GetLocation (false) == _location) {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region At factory
        public static bool IsThere_InFactory()
        {
            foreach (var r in RealUnit.listeRu)
            {
                // Same early exit as the location check, but tested against the factory world.
                if (r.GetWorld(false) == WorldType.factory)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        public static List<RealUnit> GetAll_InWorld(WorldType _worldType)
        {
            List<RealUnit> res = new List<RealUnit>();

            foreach (var r in RealUnit.listeRu)
            {
                if (r.GetWorld(false) == _worldType)
                {
                    res.Add(r);
                }
            }

            return res;
        }

        public static void ReloadNames()
        {
            foreach (var r in RealUnit.listeRu)
            {
                // InitPhoneGuides tests nomTraduit, so names must be loaded before it runs or the
                // Lyoko warrior check sees stale values.
                r.nomTraduit = MSG.GetCharacter(r.character.ToString());
            }
        }

        public static void InitPhoneGuides()
        {
            foreach (var r in RealUnit.listeRu)
            {
                if (LyokoGuerrier.IsLyokoGuerrier(r.nomTraduit))
                {
                    r.phoneGuide = PhoneGuide.CreateNew(r.character.ToString(), r);
                }
            }
        }

        public static void InitRealGuides()
        {
            foreach (var r in RealUnit.listeRu)
            {
                // Each guide takes the current averageEarthCostumeType, so set the average costume
                // first to get the intended outfit.
                r.realGuide = RealGuide.CreateNew(r.character.ToString(), VarG.otherData.averageEarthCostumeType, r, null);
            }
        }

        /// <summary>
        /// asFuture wins over asSeason4. For example, (true, true) stores Future and sets the
        /// override constant to 1, while (true, false) stores EarthS4 with the override at 0.
        /// </summary>
        public static void SetAverageCostume_ForEveryone(bool asSeason4, bool asFuture = false, bool and_SetLG_costumes = true)
        {
            if (asFuture)
            {
                // The story constant is written only once the constant list has loaded. The
                // costume type below is stored either way.
                if (StoryConstantList.listeLoaded != null)
                {
                    StoryConstantList.GetREF(StoryConstantType.futureCostumeOverride).runtimeValue = 1;
                }
                VarG.otherData.averageEarthCostumeType = CostumeType.Future;
            }
            else if (asSeason4)
            {
                if (StoryConstantList.listeLoaded != null)
                {
                    StoryConstantList.GetREF(StoryConstantType.futureCostumeOverride).runtimeValue = 0;
                }
                VarG.otherData.averageEarthCostumeType = CostumeType.EarthS4;
            }
            else
            {
                if (StoryConstantList.listeLoaded != null)
                {
                    StoryConstantList.GetREF(StoryConstantType.futureCostumeOverride).runtimeValue = 0;
                }
                Debug.Log("SET costumes as S3");
                VarG.otherData.averageEarthCostumeType = CostumeType.EarthS3;
            }

            if (and_SetLG_costumes)
            {
                foreach (var lg in LyokoGuerrier.listeLG)
                {
                    // Uses the non-short-circuit | on two bools, which gives the same result as
                    // ||. Future and Season 4 both map to the S4 Lyoko costume.
                    if (asSeason4 | asFuture)
                    {
                        lg.SetLyokoCostume(CostumeType.LyokoS4);
                    }
                    else
                    {
                        lg.SetLyokoCostume(CostumeType.LyokoS3);
                    }
                }
            }
        }

        public static void ForceCostumeUpdate(bool toSeason4, bool toFuture)
        {
            foreach (var r in RealUnit.listeRu)
            {
                // Skips the player, units off Earth and units without a guide. SetCostume is
                // called only when the current costume differs from the target.
                if (!r.isPlayer && r.IsOnEarth() && r.GetRealGuide() != null)
                {
                    if (toFuture)
                    {
                        if (r.GetRealGuide().GetCurrentCostume() != CostumeType.Future)
                        {
                            r.GetRealGuide().SetCostume(CostumeType.Future);
                        }
                    }
                    else if (toSeason4)
                    {
                        if (r.GetRealGuide().GetCurrentCostume() != CostumeType.EarthS4)
                        {
                            r.GetRealGuide().SetCostume(CostumeType.EarthS4);
                        }
                    }
                    else if (r.GetRealGuide().GetCurrentCostume() != CostumeType.EarthS3)
                    {
                        r.GetRealGuide().SetCostume(CostumeType.EarthS3);
                    }
                }
            }
        }

        public static string GetAverageCostumeSuffix()
        {
            // Any stored costume other than Future or EarthS4 falls through to "S3".
            if (VarG.otherData.averageEarthCostumeType == CostumeType.Future)
            {
                return "Future";
            }
            if (VarG.otherData.averageEarthCostumeType == CostumeType.EarthS4)
            {
                return "S4";
            }
            return "S3";
        }

        /// <summary>
        /// Starts as an empty list, so an end call made before any start iterates nothing.
        /// </summary>
        public static List<RealUnit> disabledUnits = new List<RealUnit> ();
    }
}
