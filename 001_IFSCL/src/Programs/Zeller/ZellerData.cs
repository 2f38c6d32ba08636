/*
 * Holds the static data for the Zeller program: a fixed set of employee and project records, and
 * arrays that list which elements sit under each menu element. InitData builds the records and
 * then sets init. GetCountList reports how many entries an element has. For projects and
 * organization it reads the two record classes' liste collections, and for the other elements it
 * reads the arrays below. IsAccessDenied and IsUpdating flag a few elements for special handling.
 */
using DG.Tweening.Core;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.Programs.Zeller
{
    public class ZellerData
    {
        /// <summary>
        /// Only InitData sets this to true. Nothing in this class reads it, so callers must check
        /// it themselves to avoid building the records a second time.
        /// </summary>
        public static bool init = false;
        /// <summary>
        /// The constructed objects are not stored here. The project and organization counts come
        /// from ZellerDataProject.liste and ZellerDataEmployee.liste, so what a caller sees depends
        /// on what those constructors do.
        /// </summary>
        public static void InitData()
        {
            new ZellerDataEmployee("SILVERMAN", EmployeeNationality.us, EmployeeAccessRights.level4, EmployeeOnSite.no, EmployeeStatus.employed);
            new ZellerDataEmployee("BEAUGRAND", EmployeeNationality.fr, EmployeeAccessRights.level3, EmployeeOnSite.yes, EmployeeStatus.retired);
            new ZellerDataEmployee("SCHAEFFER", EmployeeNationality.fr, EmployeeAccessRights.level3, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("HOWARD", EmployeeNationality.uk, EmployeeAccessRights.level2, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("TORRES", EmployeeNationality.es, EmployeeAccessRights.level2, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("KRAKOWSKI", EmployeeNationality.pl, EmployeeAccessRights.level2, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("QUISPE", EmployeeNationality.mx, EmployeeAccessRights.level2, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("LUDANOV", EmployeeNationality.ru, EmployeeAccessRights.level1, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("ERIKSEN", EmployeeNationality.de, EmployeeAccessRights.level1, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("LEONE", EmployeeNationality.it, EmployeeAccessRights.level1, EmployeeOnSite.yes, EmployeeStatus.employed);
            new ZellerDataEmployee("CORNUT", EmployeeNationality.ch, EmployeeAccessRights.level3, EmployeeOnSite.no, EmployeeStatus.employed);
            new ZellerDataEmployee("OZCAN", EmployeeNationality.tr, EmployeeAccessRights.level0, EmployeeOnSite.no, EmployeeStatus.employed);
            new ZellerDataEmployee("BUJART", EmployeeNationality.ch, EmployeeAccessRights.level0, EmployeeOnSite.no, EmployeeStatus.employed);
            new ZellerDataEmployee("THORENS", EmployeeNationality.ch, EmployeeAccessRights.level0, EmployeeOnSite.no, EmployeeStatus.employed);
            new ZellerDataEmployee("MULER", EmployeeNationality.ch, EmployeeAccessRights.level0, EmployeeOnSite.no, EmployeeStatus.employed);
            new ZellerDataProject("APIS", "classified", ProjectType.infrastructure, ProjectStatus.validated);
            new ZellerDataProject("BLUEBIRD", "classified", ProjectType.transports, ProjectStatus.validated);
            new ZellerDataProject("BABYLON", "classified", ProjectType.education, ProjectStatus.validated);
            // This is the only project whose second argument is an employee name (the BEAUGRAND
            // record above) instead of "classified".
            new ZellerDataProject("CARTHAGE", "BEAUGRAND", ProjectType.communication, ProjectStatus.validated);
            new ZellerDataProject("DEMETER", "classified", ProjectType.health, ProjectStatus.validated);
            new ZellerDataProject("JADE", "classified", ProjectType.transports, ProjectStatus.cancelled);
            new ZellerDataProject("MILANO", "classified", ProjectType.aerospatial, ProjectStatus.completed);
            new ZellerDataProject("MIRAGE", "classified", ProjectType.energy, ProjectStatus.validated);
            new ZellerDataProject("NEOROMA", "classified", ProjectType.aeronautical, ProjectStatus.validated);
            new ZellerDataProject("WHITELENS", "classified", ProjectType.communication, ProjectStatus.cancelled);
            // The flag is set only after every record has been constructed, so a true value means
            // the whole set exists.
            init = true;
        }
        /// <summary>
        /// Any element not matched here returns 0, for example simulations, cameras or launch.
        /// These elements have no sub-list of their own. Examples: insideProject gives 6 and
        /// execution gives 1, the lengths of the arrays below.
        /// </summary>
        public static int GetCountList(ZellerElement arrayType)
        {
            switch (arrayType)
            {
                case ZellerElement.projects:
                    return ZellerDataProject.liste.Count;
                case ZellerElement.organization:
                    return ZellerDataEmployee.liste.Count;
                case ZellerElement.insideProject:
                    return ZellerData.entries_InsideProject.Length;
                case ZellerElement.scStatus:
                    return ZellerData.entries_ScStatus.Length;
                case ZellerElement.legal:
                    return ZellerData.entries_Legal.Length;
                case ZellerElement.security:
                    return ZellerData.entries_Security.Length;
                case ZellerElement.execution:
                    return ZellerData.entries_Execution.Length;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Security is denied even though it appears in entries_InsideProject. ScDoor is one of the
        /// three entries in entries_Security, and launch is the only entry in entries_Execution, so
        /// every entry under execution is denied.
        /// </summary>
        public static bool IsAccessDenied(ZellerElement _zeller)
        {
            if (_zeller == ZellerElement.security || _zeller == ZellerElement.scDoor || _zeller == ZellerElement.launch)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// These three elements get the updating state. Two of them, scStatus and execution, also
        /// have sub-lists counted by GetCountList.
        /// </summary>
        public static bool IsUpdating(ZellerElement _zeller)
        {
            if (_zeller == ZellerElement.scStatus || _zeller == ZellerElement.execution || _zeller == ZellerElement.mainframe)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The arrays are public, static and mutable. Any change to their contents changes the
        /// counts GetCountList returns for the matching element.
        /// </summary>
        public static ZellerElement[] entries_InsideProject = new ZellerElement[]
        {
        ZellerElement.scStatus,
        ZellerElement.organization,
        ZellerElement.legal,
        ZellerElement.security,
        ZellerElement.simulations,
        ZellerElement.execution
        };
        /// <summary>
        /// These are the entries listed under scStatus. Mainframe is one of them and is also
        /// flagged by IsUpdating.
        /// </summary>
        public static ZellerElement[] entries_ScStatus = new ZellerElement[]
        {
        ZellerElement.mainframe,
        ZellerElement.circuits,
        ZellerElement.nuclearBattery
        };
        public static ZellerElement[] entries_Legal = new ZellerElement[]
        {
        ZellerElement.contracts,
        ZellerElement.budgets,
        ZellerElement.teamReport
        };
        public static ZellerElement[] entries_Security = new ZellerElement[]
        {
        ZellerElement.cameras,
        ZellerElement.labDoor,
        ZellerElement.scDoor
        };
        public static ZellerElement[] entries_Execution = new ZellerElement[]
        {
        ZellerElement.launch
        };
    }
}
