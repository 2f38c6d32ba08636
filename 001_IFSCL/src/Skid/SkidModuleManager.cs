/*
 * Holds the skid's ten modules and the rules linking their damage to the sea shield.
 * SetDamageRange gives each module a shield threshold in random order. AutoDamageCheck damages
 * each undamaged module whose threshold the shield has dropped to. RepairAllLoop is a coroutine
 * that repairs damaged modules one after another while energy lasts. StopRepairAll ends it through
 * the Skidbladnir's RepairModulesCC and clears pending repairs. The RepairModulesCC_running flag
 * on the Skidbladnir is shared by these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.Skid
{
    public class SkidModuleManager
    {
        /// <summary>
        /// Built once in the constructor. Damage checks and repairs walk it in this order, which
        /// differs from the display order in GetPrintedList.
        /// </summary>
        public readonly SkidModule[] list;

        public readonly SkidModule mainAxis = new(SkModule.mainAxis, "axs",
            "I");

        public readonly SkidModule shields = new(SkModule.shields, "shs",
            "VII");

        public readonly SkidModule stabilizers = new(SkModule.stabilizers, "stb",
            "III");

        public readonly SkidPropulsors propulsors = new(SkModule.propulsors, "prp",
            "IX");

        public readonly SkidModule retroBrakes = new(SkModule.retroBrakes, "rtb",
            "161");

        public readonly SkidModule torpedos = new(SkModule.torpedos, "trp",
            "61");

        public readonly SkidModule clamps = new(SkModule.clamps, "clp",
            "244");

        public readonly SkidModule digitalKey = new(SkModule.digitalKey, "dgk",
            "203");

        public readonly SkidSonar sonar =
            new(SkModule.sonar, "snr", "160");

        public readonly SkidTurbohelix turboHelix = new(SkModule.turboHelix, "tbx", "560");
        private readonly Skidbladnir _skidbladnir;

        public SkidModuleManager(Skidbladnir skidbladnir)
        {
            _skidbladnir = skidbladnir;

            // module list
            list = new SkidModule[] {mainAxis, stabilizers, shields, propulsors, retroBrakes
                    , torpedos, clamps, digitalKey, sonar, turboHelix};
        }

        //* ════════════════════════════════════════════════════════════════════════════════
        //? SpecificGetters
        //* ════════════════════════════════════════════════════════════════════════════════

        public SkidModule GetByEnm(SkModule _md) // get a module by a SkModule indice
        {
            // Returns null when no module has that value, for example SkModule.none.
            return list.FirstOrDefault(_module => _module.module == _md);
        }

        public SkidModule GetByNameOrShortcut(string _nom)
        {
            // Matches the enum name or the translated name exactly, or the lowercased shortcut.
            // Only the shortcut test ignores case, and only when _nom is already lowercase. The
            // first match in list order wins.
            return list.FirstOrDefault(_module =>
                _module.module.ToString() == _nom || _module.GetTranslatedName() == _nom ||
                _module.cmdShortcut.ToLower() == _nom);
        }

        //* ════════════════════════════════════════════════════════════════════════════════
        //? RangeStuff
        //* ════════════════════════════════════════════════════════════════════════════════

        [UsedImplicitly]
        public int GetOrder(SkModule ss)
        {
            // Returns the index of ss in staticOrder, or 0 when it is absent, the same as the
            // first entry. staticOrder starts empty, so every module gets 0 until something fills
            // it.
            var count = 0;
            foreach (SkModule v in staticOrder)
            {
                if (v == ss)
                {
                    return count;
                }

                count++;
            }

            return 0;
        }

        public static SkModule[] staticOrder = { };

        [UsedImplicitly]
        public void SetDamageRange() // and sets the damage order
        {
            // With list holding ten modules, MODULES_COUNT * 10 / modulesLeft is 80 / 10 = 8 in
            // integer division. The k-th module in shuffled order therefore gets threshold k*8+10:
            // 18, 26, 34 and so on.
            const int MODULES_COUNT = 8;
            var modulesLeft = list.Length;

            // get a shuffled list of module names
            var prioList = Enum.GetValues(typeof(SkModule)).Cast<SkModule>()
                .Where(_md => _md != SkModule.none && _md != SkModule.shields)
                .ToList();

            // The shuffled order decides which modules break first. A higher threshold is reached
            // earlier as the shield falls.
            prioList.Shuffle();

            var debugLog =
                prioList.Aggregate("", (current, skModule) => current + skModule + " > ");

            DebugLogList.LogSkid("shuffle modules damage range : " + debugLog);

            var count = 1;
            foreach (SkModule v in prioList)
            {
                GetByEnm(v).SetDamagedAtRange(count *
                                              (MODULES_COUNT * 10 / modulesLeft) + 10);
                count++;
            }

            // Shields is kept out of the shuffle and gets 0, so it is damaged only once SEA_SHIELD
            // reaches 0 or less.
            GetByEnm(SkModule.shields).SetDamagedAtRange(0);
        }

        //? at each skidbladnir file update that concerns the sea shield
        [UsedImplicitly]
        public void AutoDamageCheck() // Checks if a module needs to be damaged based on damage order
        {
            // Only the Skidbladnir that passes IsMater runs damage checks, and none run while the
            // repair coroutine is active.
            if (!_skidbladnir.IsMater())
                return;

            if (_skidbladnir.RepairModulesCC_running) return;

            // Damages every undamaged module whose threshold is at least the current SEA_SHIELD.
            // For example, with shield 30 the modules at 34 and above are damaged, while the one
            // at 26 is not.
            foreach (SkidModule skidModule in from skidModule in list
                     let condition1 = _skidbladnir.GetGuide().SEA_SHIELD <=
                                      skidModule.damagedAtRange
                     let condition2 = !skidModule.damaged
                     where condition1 && condition2
                     select skidModule)
            {
                DebugLogList.LogSkid($"seaShield = {_skidbladnir.GetGuide().SEA_SHIELD} is lower or equal to damageRange of module: {skidModule} (range={skidModule.damagedAtRange}) so we damage the module");

                skidModule.DoDamage();
            }
        }

        //* ════════════════════════════════════════════════════════════════════════════════
        //? OtherGetters
        //* ════════════════════════════════════════════════════════════════════════════════
        [UsedImplicitly]
        public string GetPrintedList()
        {
            // Fixed display order, independent of list, with shields second here.
            var listt = new[]
            {
                SkModule.mainAxis,
                SkModule.shields,
                SkModule.stabilizers,
                SkModule.propulsors,
                SkModule.retroBrakes,
                SkModule.torpedos,
                SkModule.clamps,
                SkModule.digitalKey,
                SkModule.sonar,
                SkModule.turboHelix
            };

            // Builds one "-Name" line per module, each ending in a newline.
            return listt.Aggregate("",
                (current, _sk) => current + "-" +
                                  GetByEnm(_sk).GetTranslatedName() + "\n");
        }

        [UsedImplicitly]
        public bool IsThereBoostedOnes()
        {
            return list.Any(_module => _module.boosted);
        }

        //* ════════════════════════════════════════════════════════════════════════════════
        //? RepairModules
        //* ════════════════════════════════════════════════════════════════════════════════

        [UsedImplicitly]
        public float GetTotalLifePercentage()
        {
            // Average lifePercentage over all modules. list always has ten entries, so size is
            // never zero.
            var size = list.Length;
            return list.Sum(_module => _module.lifePercentage) / size;
        }

        [UsedImplicitly]
        public void RepairAllDirect()
        {
            foreach (SkidModule v in list)
            {
                // Passes true, where RepairAllLoop passes false for its step-by-step repair.
                v.TryAddToRepair(true);
            }
        }

        [UsedImplicitly]
        public IEnumerator RepairAllLoop()
        {
            Debug.Log("START RepairModulesLoop");
            // Set first so AutoDamageCheck stops damaging modules and StopRepairAll knows there is
            // a coroutine to stop.
            _skidbladnir.RepairModulesCC_running = true;

            // There is no exit once everything is repaired. The loop keeps checking every second
            // until StopRepairAll clears the flag and stops the coroutine.
            while (_skidbladnir.RepairModulesCC_running)
            {
                // wait until we have some energy
                while (_skidbladnir.IsSkidbladnirDrained())
                {
                    // This wait repeats until energy returns; the shield wait below lasts only one
                    // second and does not loop, so repairs then go ahead even if the shield is below 100.
                    yield return new WaitForSeconds(1);
                }

                // wait until resistance to seaShield is ok
                if (_skidbladnir.GetGuide().SEA_SHIELD < 100)
                {
                    yield return new WaitForSeconds(1);
                }

                foreach (SkidModule _module in list)
                {
                    // One module at a time: a damaged module is ticked every 0.2 s until
                    // repairInProgress clears or energy runs out, and then the loop moves on to
                    // the next one.
                    if (_module.damaged && !_module.repairInProgress)
                    {
                        _module.TryAddToRepair(false);

                        while (_module.repairInProgress &&
                               !_skidbladnir.IsSkidbladnirDrained())
                        {
                            _module.RepairTick();
                            yield return new WaitForSeconds(0.2f);
                        }
                    }
                }

                yield return new WaitForSeconds(1);
            }

            Debug.Log("END RepairModulesLoop");
        }


        [UsedImplicitly]
        public void StopRepairAll()
        {
            if (_skidbladnir.RepairModulesCC_running)
            {
                DebugLogList.LogSkid("StopRepairAllModules");
                // Stopping the coroutine from outside means its END log never runs, so the flag is
                // cleared here instead.
                _skidbladnir.StopCoroutine(_skidbladnir.RepairModulesCC);
                _skidbladnir.RepairModulesCC_running = false;
            }

            // Runs whether or not the coroutine was running, removing every module still marked
            // repairInProgress.
            foreach (SkidModule _module in list.Where(_module => _module.repairInProgress))
            {
                _module.RemoveFromRepairBatch(true);
            }
        }
    }
}
