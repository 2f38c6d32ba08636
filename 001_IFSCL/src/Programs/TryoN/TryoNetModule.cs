/*
 * Represents one network module with its type, access password, address settings and current
 * state. SetState records the new state and, once all programs are loaded and no restart is in
 * progress, passes the module type, state and direct flag to the bridge callback for the open
 * module panel, if one is set. HasName matches a typed module name, ignoring case, against
 * translatedNames, which starts with the lowercased type name.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using System;
using Beebyte.Obfuscator;
using LyokoPluginLoader;
using Translations;
using UnityEngine.Events;

namespace IFSCL.Programs.TryoN
{
    public class TryoNetModule
    {
        public string nomTraduit = "unTranslated";
        public List<string> translatedNames;

        public TryoNetModuleType moduleType;
        public TryoNetState state;
        public string password;
        public string IP;
        public string masqueSousReseau;
        public string primaryDNS;
        public string proxy;
        public int numberOfConnections;

        public UnityAction UA_onModuleStateChanged;

        public TryoNetModule(TryoNetModuleType _moduleType, string _password, UnityAction onModuleStateChanged)
        {
            this.moduleType = _moduleType;
            this.password = _password;
            nomTraduit = _moduleType.ToString();
            // HasName lowers only the query, so names added to this list later must be lowercase
            // to match.
            translatedNames = new List<string> { nomTraduit.ToLower() };
            this.UA_onModuleStateChanged = onModuleStateChanged;

        }

        public void SetState(TryoNetState newState, bool direct) // app thread callbacks, 
        {
            if (state != newState) // don't run callbacks if the state was not changed
            {
                state = newState;
            }

            //send name of state, or name of direct actions... /securing restart load
            if (RAZ.restarting == false && ProgramsBridge.allPrgLoaded)
            {
                // This runs whether or not the state changed, so repeated states still notify.
                // During a restart or before all programs load, the state is stored but the
                // callback is not invoked.
                ProgramsBridge.tryoNetPcrOnAnyModuleStateChangedIfOpen?.Invoke(moduleType, state, direct); // app thread callback
                if (direct == false)
                {
                    MSG.AffDebugInfo("TODO 49X todo callbacks on programs automatically");
                }
            }
        }


        /// <summary>
        /// Case-insensitive only because the query is lowered; "XANA" matches a stored "xana".
        /// </summary>
        public bool HasName(string moduleName)
        {
            if (translatedNames.Contains(moduleName.ToLower()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }


}
