/*
 * Keeps a registry of networks, each tied to a world link and a CD content type, and finds them by
 * content type, OS target or world link. The OS and world-link lookups return the networks held in
 * VarG fields, not entries from the registry. A network built for the kadic link gets six modules
 * with fixed starting states, and the network's own state changes only after every module is
 * resolved. ResolveAll moves that along one module per call, and TryReconnect reports success
 * through the calling program only when no module is left unresolved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.Save;

namespace IFSCL.Programs.TryoN {
    public class TryoNetwork {
        /// <summary>
        /// Every constructed network appends itself here and no single entry is ever removed, so
        /// only RAZ_FromRestart shrinks the list.
        /// </summary>
        public static List<TryoNetwork> liste = new List<TryoNetwork>();
        public TryNetWorldLink worldLink;
        public TryoNetState state;
        /// <summary>
        /// Assigned only for the kadic world link; networks for other links leave it null.
        /// </summary>
        public TryoNetModule[] modules;
        public CdContentType cdContentType;

        public static void RAZ_FromRestart() {
            liste.Clear();
        }

        public TryoNetwork(TryNetWorldLink wL, CdContentType _cdContentType) {
            // Registration happens before any field is set, so a network is listed even when its
            // link gets no modules.
            liste.Add(this);
            worldLink = wL;
            cdContentType = _cdContentType;
            if (worldLink == TryNetWorldLink.kadic) {
                TryoNetModule admin = new TryoNetModule(TryoNetModuleType.admin, "peuplier77", OnModuleStateChanged);
                TryoNetModule classroom =
                    new TryoNetModule(TryoNetModuleType.classroom, "k766", OnModuleStateChanged);
                TryoNetModule dorms = new TryoNetModule(TryoNetModuleType.dorms, "!pasderepos!", OnModuleStateChanged);
                TryoNetModule infirmary = new TryoNetModule(TryoNetModuleType.infirmary, "!gg37", OnModuleStateChanged);
                TryoNetModule library = new TryoNetModule(TryoNetModuleType.library, "hugo99", OnModuleStateChanged);
                TryoNetModule cproom = new TryoNetModule(TryoNetModuleType.cproom, "kadic2004", OnModuleStateChanged);
                modules = new[] {admin, classroom, dorms, infirmary, library, cproom};
                // States are set only after the modules array exists, all with direct true. Four
                // modules start broken and two resolved, so ResolveAll needs four calls before the
                // network itself can resolve.
                admin.SetState(TryoNetState.broken, true);
                classroom.SetState(TryoNetState.broken, true);
                dorms.SetState(TryoNetState.resolved, true);
                infirmary.SetState(TryoNetState.resolved, true);
                library.SetState(TryoNetState.broken, true);
                cproom.SetState(TryoNetState.broken, true);
            }
        }

        public static TryoNetwork GetByCdContentType(CdContentType _cdContentType) {
            // Returns the earliest registered network with that content type, or null when none
            // matches.
            return liste.FirstOrDefault(m => m.cdContentType == _cdContentType);
        }

        public void OnModuleStateChanged() {
        }

        public void SetState(TryoNetState newState, bool direct) {
            if (!direct) {
                MSG.AffDebugInfo("TODO 49X todo callbacks on programs automatically");
            }
            // The state is stored before the notification, so a listener sees the new value. The
            // direct flag is passed through, and nothing runs when no listener is attached.
            state = newState;
            ProgramsBridge.tryoNetPcrOnNetworkStateChanged?.Invoke(direct);
        }

        /// <summary>
        /// Several OS targets share one network. FC and SC map to the factory and CA to Carthage.
        /// PC_J, IC, LP, PC_H and PC_A map to Kadic. errorDisk and NONE give null, and any other
        /// value throws.
        /// </summary>
        public static TryoNetwork GetByOS(OSTarget osTarget) {
            switch (osTarget) {
                case OSTarget.errorDisk:
                case OSTarget.NONE:
                    return null;
                case OSTarget.FC:
                case OSTarget.SC:
                    return VarG.tryoNetworkFactory;
                case OSTarget.CA:
                    return VarG.tryoNetworkCarthage;
                case OSTarget.PC_J:
                case OSTarget.IC:
                case OSTarget.LP:
                case OSTarget.PC_H:
                case OSTarget.PC_A:
                    return VarG.tryoNetworkKadic;
                default: throw new System.ArgumentOutOfRangeException("TryoNetwork", osTarget, null);
            }
        }

        /// <summary>
        /// none gives null, and an enum value without a case throws ArgumentOutOfRangeException.
        /// </summary>
        public static TryoNetwork GetByWorldLink(TryNetWorldLink worldLink) {
            switch (worldLink) {
                case TryNetWorldLink.none:
                    return null;
                case TryNetWorldLink.carthage:
                    return VarG.tryoNetworkCarthage;
                case TryNetWorldLink.factory:
                    return VarG.tryoNetworkFactory;
                case TryNetWorldLink.diderot:
                    return VarG.tryoNetworkDiderot;
                case TryNetWorldLink.kadic:
                    return VarG.tryoNetworkKadic;
                default:
                    throw new System.ArgumentOutOfRangeException("worldLink", worldLink, null);
            }
        }

        public void SaveLoadFrom() {
        }

        public TryoNetModule GetModuleOfName(string moduleName, bool canBeNull) {
            // Matching is left to TryoNetModule.HasName and the first hit wins. A miss returns
            // null either way, but when canBeNull is false it is also logged as critical info.
            TryoNetModule toReturn = modules.FirstOrDefault(x => x.HasName(moduleName));
            if (toReturn != null) {
                return toReturn;
            }
            if (canBeNull) {
                return null;
            }
            MSG.AffCriticalInfo("couldn't find module");
            return null;
        }

        public TryoNetModule GetModule(TryoNetModuleType mType) {
            // Returns null when no module has that type.
            return modules.FirstOrDefault(x => x.moduleType == mType);
        }

        public bool TryReconnect(IProgram callOrigin) {
            // True only when the resolved count equals the array length; for an empty array both
            // are zero, so it also reports success.
            if (modules.Count(m => m.state == TryoNetState.resolved) == modules.Length) {
	            callOrigin.PrintWord("connectionEstablished", MSGcolor.blue);
                return true;
            }
            callOrigin.PrintWord("connexionEchec", MSGcolor.red);
            return false;
        }

        public void ResolveAll(bool direct = false) {
            // At most one module is resolved per call: the first unresolved one is set and the
            // method returns at once. Only a call that finds nothing left to resolve sets the
            // network state, with direct false. Example: kadic starts with four broken modules, so
            // calls one to four each fix one and the fifth resolves the network.
            foreach (TryoNetModule m in modules.Where(m => m.state != TryoNetState.resolved)) {
                m.SetState(TryoNetState.resolved,true);
                return;//IMPORTANT ==> ne marche qu'une seule fois ==> c'est fait exprès ==> évite le spam GameMaster
            }
            SetState(TryoNetState.resolved, false);
        }
    }
}
