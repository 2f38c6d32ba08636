/*
 * Wraps one linked program object: most methods forward straight to linkedProgram for its names,
 * Fenetre id, open state or sound muting, and the static ClearList methods empty the shared liste.
 * The UpdateInstall methods hold the only logic. Each tests the instance's installed flag and may
 * set it, logs a line built from the translated name and osTarget, and calls one PrgRemoteStatus
 * method. It then calls linkedProgram.MoveFenetre with a Pupitre result when a Pupitre lookup is
 * non-null and a Pupitre call's result equals osTarget. Instance state is installed, osTarget and
 * linkedProgram; liste is static.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using System.Collections.Generic;

using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Each instance pairs a linkedProgram with an osTarget and tracks an installed flag; the
    /// UpdateInstall methods read and write that flag, while every other instance method reads only
    /// linkedProgram.
    /// </summary>
    public class ProgramsFRP
    {
        /// <summary>
        /// Returns linkedProgram's original name; the GetTranslatedName methods return the
        /// translated name, which is also the one written into every install log line.
        /// </summary>
        public string GetOriginalNameCopy1()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        /// <summary>
        /// Asks linkedProgram to update its sound muting; nothing is returned and no field of this
        /// class changes.
        /// </summary>
        public void UpdateSoundMutingCopy1()
        {
            linkedProgram.UpdateSoundMuting();
        }
        /// <summary>
        /// Passes false to linkedProgram.IsOpen and returns its answer; the IsOpenAlt methods pass
        /// true instead, and all of them throw NullReferenceException when linkedProgram is null.
        /// </summary>
        public bool IsOpenCopy1()
        {
            return linkedProgram.IsOpen(false);
        }
        public bool IsOpenCopy2()
        {
            return linkedProgram.IsOpen(false);
        }
        public bool IsOpenCopy3()
        {
            return linkedProgram.IsOpen(false);
        }
        /// <summary>
        /// Returns linkedProgram's Fenetre id as is; every GetFenetreId method is this same
        /// one-line forward.
        /// </summary>
        public int GetFenetreIdCopy1()
        {
            return linkedProgram.GetFenetreId();
        }
        /// <summary>
        /// Empties the static liste; because it is shared, a call through any ClearList method
        /// clears it for every instance at once.
        /// </summary>
        public static void ClearListCopy1()
        {
            ProgramsFRP.liste.Clear();
        }
        public void UpdateSoundMutingCopy2()
        {
            linkedProgram.UpdateSoundMuting();
        }
        public static void ClearListCopy2()
        {
            ProgramsFRP.liste.Clear();
        }
        /// <summary>
        /// Runs only while installed is false and leaves it false, so each call made while
        /// uninstalled repeats the log, the status call and the possible move.
        /// </summary>
        public void UpdateInstallCopy1(bool direct = false)
        {
            if (!installed)
            {
                installed = false;
                // The log entry is fixed text, the translated name, a separator and osTarget's
                // ToString, so it names both the program and its target OS.
                DebugLogList.LogInstall("decentrage" + linkedProgram.GetFenetre_TranslatedName() + " | " + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_71();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.__BB_OBFUSCATOR_15() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetClosest());
                }
            }
        }
        public static void ClearListCopy3()
        {
            ProgramsFRP.liste.Clear();
        }
        public string GetTranslatedNameCopy1()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        /// <summary>
        /// Trace: installed true on entry becomes false, so a second call does nothing until
        /// something sets installed back to true.
        /// </summary>
        public void UpdateInstallCopy2(bool direct = false)
        {
            if (installed)
            {
                installed = false;
                DebugLogList.LogInstall("over" + linkedProgram.GetFenetre_TranslatedName() + "tunnelSector" + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_15();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.__BB_OBFUSCATOR_15() == osTarget)
                {
                    // The lookup is keyed by linkedProgram.osTarget, not by this instance's
                    // osTarget field that the condition compares against.
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_55(linkedProgram.osTarget));
                }
            }
        }
        /// <summary>
        /// Same forward as the IsOpen methods but with true as the argument.
        /// </summary>
        public bool IsOpenAltCopy1()
        {
            return linkedProgram.IsOpen(true);
        }
        public string GetTranslatedNameCopy2()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public int GetFenetreIdCopy2()
        {
            return linkedProgram.GetFenetreId();
        }
        /// <summary>
        /// Runs only while installed is true and keeps it true, so every call while installed logs,
        /// calls the status method and may move again.
        /// </summary>
        public void UpdateInstallCopy3(bool direct = false)
        {
            if (installed)
            {
                installed = true;
                // string.Concat joins the array in order, giving the translated name, a fixed
                // text, then osTarget.
                DebugLogList.LogInstall(string.Concat(new string[]
                {
                "",
                linkedProgram.GetFenetre_TranslatedName(),
                "laptop",
                osTarget.ToString()
                }));
                PrgRemoteStatus.__BB_OBFUSCATOR_78();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.GetClosestOs() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_55(linkedProgram.osTarget));
                }
            }
        }
        public string GetTranslatedNameCopy3()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public void UpdateSoundMutingCopy3()
        {
            linkedProgram.UpdateSoundMuting();
        }
        public bool IsOpenCopy4()
        {
            return linkedProgram.IsOpen(false);
        }
        public string GetOriginalNameCopy2()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public int GetFenetreIdCopy3()
        {
            return linkedProgram.GetFenetreId();
        }
        public string GetOriginalNameCopy3()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public void UpdateInstallCopy4(bool direct = false)
        {
            if (!installed)
            {
                installed = false;
                DebugLogList.LogInstall("Joystick_Y" + linkedProgram.GetFenetre_TranslatedName() + "/" + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_62();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.__BB_OBFUSCATOR_22() == osTarget)
                {
                    // The move target is the same Pupitre call whose result was null-checked in
                    // the condition.
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_25());
                }
            }
        }
        public static void ClearListCopy4()
        {
            ProgramsFRP.liste.Clear();
        }
        public void UpdateSoundMutingCopy4()
        {
            linkedProgram.UpdateSoundMuting();
        }
        public int GetFenetreIdCopy4()
        {
            return linkedProgram.GetFenetreId();
        }
        public static void ClearListCopy5()
        {
            ProgramsFRP.liste.Clear();
        }
        public static void ClearListCopy6()
        {
            ProgramsFRP.liste.Clear();
        }
        public string GetOriginalNameCopy4()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public string GetOriginalNameCopy5()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public int GetFenetreIdCopy5()
        {
            return linkedProgram.GetFenetreId();
        }
        /// <summary>
        /// Trace: installed false on entry becomes true before logging, so a repeat call skips the
        /// whole body.
        /// </summary>
        public void UpdateInstallCopy5(bool direct = false)
        {
            if (!installed)
            {
                installed = true;
                DebugLogList.LogInstall("/" + linkedProgram.GetFenetre_TranslatedName() + "- " + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_47();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.__BB_OBFUSCATOR_15() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_25());
                }
            }
        }
        /// <summary>
        /// Trace: installed true becomes false; the move needs GetClosest() non-null and
        /// GetClosestOs() equal to osTarget.
        /// </summary>
        public void UpdateInstallCopy6(bool direct = false)
        {
            if (installed)
            {
                installed = false;
                DebugLogList.LogInstall("LoadingScene" + linkedProgram.GetFenetre_TranslatedName() + "devirt on closeTunnel GUIDECheck " + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_71();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.GetClosestOs() == osTarget)
                {
                    // GetByOS is given linkedProgram.osTarget, the program's own target OS.
                    linkedProgram.MoveFenetre(Pupitre.GetByOS(linkedProgram.osTarget));
                }
            }
        }
        public string GetTranslatedNameCopy4()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public bool IsOpenCopy5()
        {
            return linkedProgram.IsOpen(false);
        }
        /// <summary>
        /// Trace: installed false becomes true, so only the first call after the flag is cleared
        /// logs and may move; the move target is GetClosest(), the same object that was
        /// null-checked.
        /// </summary>
        public void UpdateInstallCopy7(bool direct = false)
        {
            if (!installed)
            {
                installed = true;
                DebugLogList.LogInstall("CANCEL potential rebootEnd after restart" + linkedProgram.GetFenetre_TranslatedName() + "clone_polymorphe" + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_8();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.__BB_OBFUSCATOR_15() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetClosest());
                }
            }
        }
        public void UpdateInstallCopy8(bool direct = false)
        {
            if (!installed)
            {
                installed = true;
                DebugLogList.LogInstall(string.Concat(new string[]
                {
                "missing",
                linkedProgram.GetFenetre_TranslatedName(),
                "",
                osTarget.ToString()
                }));
                PrgRemoteStatus.__BB_OBFUSCATOR_15();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.GetClosestOs() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_25());
                }
            }
        }
        public int GetFenetreIdCopy6()
        {
            return linkedProgram.GetFenetreId();
        }
        public bool IsOpenCopy6()
        {
            return linkedProgram.IsOpen(false);
        }
        public string GetTranslatedNameCopy5()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public int GetFenetreIdCopy7()
        {
            return linkedProgram.GetFenetreId();
        }
        public void UpdateSoundMutingCopy5()
        {
            linkedProgram.UpdateSoundMuting();
        }
        /// <summary>
        /// Runs only while installed is true and keeps it true, so it repeats on every call while
        /// installed.
        /// </summary>
        public void UpdateInstallCopy9(bool direct = false)
        {
            if (installed)
            {
                installed = true;
                DebugLogList.LogInstall("replika" + linkedProgram.GetFenetre_TranslatedName() + "Pupitre RAZ_FromRestart End" + osTarget.ToString());
                // Only this method, UpdateInstallCopy10 and UpdateInstallCopy14 call
                // PrgRemoteStatus.OnUpdatePrograms_InstallStatus.
                PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.GetClosestOs() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_55(linkedProgram.osTarget));
                }
            }
        }
        public int GetFenetreIdCopy8()
        {
            return linkedProgram.GetFenetreId();
        }
        public string GetOriginalNameCopy6()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public void UpdateSoundMutingCopy6()
        {
            linkedProgram.UpdateSoundMuting();
        }
        public string GetTranslatedNameCopy6()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public string GetOriginalNameCopy7()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public int GetFenetreIdCopy9()
        {
            return linkedProgram.GetFenetreId();
        }
        public void UpdateInstallCopy10(bool direct = false)
        {
            if (!installed)
            {
                installed = false;
                DebugLogList.LogInstall(">" + linkedProgram.GetFenetre_TranslatedName() + "errorNoVirtZone" + osTarget.ToString());
                PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.__BB_OBFUSCATOR_22() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_25());
                }
            }
        }
        public string GetTranslatedNameCopy7()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public int GetFenetreIdCopy10()
        {
            return linkedProgram.GetFenetreId();
        }
        /// <summary>
        /// Trace: installed true becomes false, so a later call does nothing until the flag is set
        /// again.
        /// </summary>
        public void UpdateInstallCopy11(bool direct = false)
        {
            if (installed)
            {
                installed = false;
                // The message is four parts joined in order, ending with osTarget's text after a
                // fixed label.
                DebugLogList.LogInstall(string.Concat(new string[]
                {
                "degroupage et regroupage réussi en 2/2 - un groupe s'est séparé pour attaquer la tour, l'autre pour attaquer les LG proches",
                linkedProgram.GetFenetre_TranslatedName(),
                " | andDockRequirement = ",
                osTarget.ToString()
                }));
                PrgRemoteStatus.__BB_OBFUSCATOR_8();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.__BB_OBFUSCATOR_22() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetByOS(linkedProgram.osTarget));
                }
            }
        }
        /// <summary>
        /// Runs only while installed is true and keeps it true; the move goes to GetByOS for
        /// linkedProgram.osTarget.
        /// </summary>
        public void UpdateInstallCopy12(bool direct = false)
        {
            if (installed)
            {
                installed = true;
                DebugLogList.LogInstall("_" + linkedProgram.GetFenetre_TranslatedName() + "reset" + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_47();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.__BB_OBFUSCATOR_15() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetByOS(linkedProgram.osTarget));
                }
            }
        }
        public int GetFenetreIdCopy11()
        {
            return linkedProgram.GetFenetreId();
        }
        public bool IsOpenCopy7()
        {
            return linkedProgram.IsOpen(false);
        }
        public bool IsOpenCopy8()
        {
            return linkedProgram.IsOpen(false);
        }
        public int GetFenetreIdCopy12()
        {
            return linkedProgram.GetFenetreId();
        }
        public static void ClearListCopy7()
        {
            ProgramsFRP.liste.Clear();
        }
        public bool IsOpenAltCopy2()
        {
            return linkedProgram.IsOpen(true);
        }
        public string GetOriginalNameCopy8()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public void UpdateInstallCopy13(bool direct = false)
        {
            if (installed)
            {
                installed = true;
                DebugLogList.LogInstall("supercomputer" + linkedProgram.GetFenetre_TranslatedName() + "wanabeTransf" + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_78();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.__BB_OBFUSCATOR_15() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetByOS(linkedProgram.osTarget));
                }
            }
        }
        public string GetTranslatedNameCopy8()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public string GetTranslatedNameCopy9()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public string GetOriginalNameCopy9()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        public int GetFenetreIdCopy13()
        {
            return linkedProgram.GetFenetreId();
        }
        /// <summary>
        /// Trace: installed false becomes true; the move goes to GetClosest(), the object already
        /// checked non-null.
        /// </summary>
        public void UpdateInstallCopy14(bool direct = false)
        {
            if (!installed)
            {
                installed = true;
                DebugLogList.LogInstall("carthage" + linkedProgram.GetFenetre_TranslatedName() + "es" + osTarget.ToString());
                PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.__BB_OBFUSCATOR_22() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetClosest());
                }
            }
        }
        public string GetTranslatedNameCopy10()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public static void ClearListCopy8()
        {
            ProgramsFRP.liste.Clear();
        }
        /// <summary>
        /// Trace: installed true becomes false; the move uses the lookup keyed by
        /// linkedProgram.osTarget.
        /// </summary>
        public void UpdateInstallCopy15(bool direct = false)
        {
            if (installed)
            {
                installed = false;
                DebugLogList.LogInstall("obj_none" + linkedProgram.GetFenetre_TranslatedName() + "additiveCap" + osTarget.ToString());
                PrgRemoteStatus.__BB_OBFUSCATOR_47();
                if (linkedProgram != null && Pupitre.__BB_OBFUSCATOR_25() != null && Pupitre.__BB_OBFUSCATOR_22() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.__BB_OBFUSCATOR_55(linkedProgram.osTarget));
                }
            }
        }
        public bool IsOpenAltCopy3()
        {
            return linkedProgram.IsOpen(true);
        }
        public string GetTranslatedNameCopy11()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public string GetTranslatedNameCopy12()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }
        public string GetOriginalNameCopy10()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }
        /// <summary>
        /// Like the other ClearList methods, it clears the one static liste for all instances.
        /// </summary>
        public static void ClearListCopy9()
        {
            ProgramsFRP.liste.Clear();
        }
        /// <summary>
        /// Returns linkedProgram's Fenetre id; it throws NullReferenceException when linkedProgram
        /// is null.
        /// </summary>
        public int GetFenetreIdCopy14()
        {
            return linkedProgram.GetFenetreId();
        }
    }
}
