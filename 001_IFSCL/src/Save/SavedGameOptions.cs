/*
 * Holds the custom-game option set and moves it between memory and a loaded GameOptionsData. At
 * startup one LevelableOption is created for each GameOptionName. LoadFromJSON then sets those
 * numeric options by enum name, sets each public static StringOption field by its field name and
 * rebuilds the challenge list slot by slot. ResetToDefault returns options and challenges to their
 * defaults before calling SaveGameManager.SaveGameOptions. Because the string options are found
 * through reflection on field names, renaming a StringOption field changes the key it loads from.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IFSCL.Database;

namespace IFSCL.Save
{
    /// <summary>
    /// saving options stored through a few classes, those are the "Options" datas (profile, settings, and game)
    /// </summary>
    public class SavedGameOptions
    {
        private const LevelableType optionType = LevelableType.game;

        public static string filename = "";

        // - Preset info -

        public static StringOption presetName = new StringOption(LevelableType.game, "presetName", "$presetDefault", true);

        /// <summary>
        /// The SubsystemRegistration load type makes Unity run this before the first scene loads,
        /// so the options exist before saved values are applied. Each new LevelableOption is not
        /// kept here and matters only through what its constructor does.
        /// </summary>
        [RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType.SubsystemRegistration)]
        public static void GenerateLevelableOption()
        {
            foreach (GameOptionName value in Enum.GetValues(typeof(GameOptionName)))
            {
                new LevelableOption(value);
            }
        }

        /// <summary>
        /// The count in brackets must equal the number of listed entries or the code does not
        /// compile, so adding or removing an attack means changing 16 as well.
        /// </summary>
        public static GameOptionName[] attackPrefList = new GameOptionName[16]
        {
            GameOptionName.xanaDeadlyInterface,
            GameOptionName.xanaMeteor,
            GameOptionName.xanaHumanXanatif,
            GameOptionName.xanaSwarmXanatif,
            GameOptionName.xanaObjectXanatif,
            GameOptionName.xanaFighterAircraft,
            GameOptionName.xanaRailwayAccident,
            GameOptionName.xanaNuclearOverload,
            GameOptionName.xanaElectricSphere,
            GameOptionName.xanaWeatherDisaster,
            GameOptionName.xanaBeastXanatif,
            GameOptionName.xanaZombification,
            GameOptionName.xanaPoltergeist,
            GameOptionName.xanaMonsterMat,
            GameOptionName.xanaSuicideAutobus,
            GameOptionName.xanaSismic
        };

        /// <summary>
        /// The same size rule applies here, with 37 entries: the first fifteen match
        /// attackPrefList, 21 other options follow, and the array ends with xanaSismic.
        /// </summary>
        public static GameOptionName[] autoSet1_3 = new GameOptionName[37]
        {
            GameOptionName.xanaDeadlyInterface,
            GameOptionName.xanaMeteor,
            GameOptionName.xanaHumanXanatif,
            GameOptionName.xanaSwarmXanatif,
            GameOptionName.xanaObjectXanatif,
            GameOptionName.xanaFighterAircraft,
            GameOptionName.xanaRailwayAccident,
            GameOptionName.xanaNuclearOverload,
            GameOptionName.xanaElectricSphere,
            GameOptionName.xanaWeatherDisaster,
            GameOptionName.xanaBeastXanatif,
            GameOptionName.xanaZombification,
            GameOptionName.xanaPoltergeist,
            GameOptionName.xanaMonsterMat,
            GameOptionName.xanaSuicideAutobus,
            GameOptionName.xanaSectorDestruction,
            GameOptionName.xanaGarageAttacks,
            GameOptionName.xanaGuardianUse,
            GameOptionName.xanaKolossusUse,
            GameOptionName.xanaCytatoUse,
            GameOptionName.xanaPolymorphUse,
            GameOptionName.xanaDoubleTower,
            GameOptionName.xanaSeaTrap,
            GameOptionName.xanaAnthozoaUse,
            GameOptionName.xanaScyphozoaDrainSkid,
            GameOptionName.xanaScyphozoaSteal,
            GameOptionName.xanaScyphozoaXanafie,
            GameOptionName.xanaCoreAttacks,
            GameOptionName.xanaSeaMonsterQuantity,
            GameOptionName.xanaDigitalSeaRise,
            GameOptionName.xanaReplikaQuantity,
            GameOptionName.dnaFusion,
            GameOptionName.dnaAlterations,
            GameOptionName.virtBugs,
            GameOptionName.defectiveOS,
            GameOptionName.xanaZeroGravity,
            GameOptionName.xanaSismic
        };

        public static void ResetToDefault()
        {
            foreach (LevelableOption option in LevelableOption.listeCustomGame)
            {
                option.ResetValue();
            }

            foreach(StringOption option in StringOption.listeGame){
                option.ResetValue();
            }

            // Challenges are emptied rather than reset, so no challenge remains after this call.
            ChallengeOption.ClearList();

            Debug.Log("game options have been reset to their original values");

            SaveGameManager.SaveGameOptions(false, false, 0);
        }

        public static string GetCurrentOptionPreset_Name(){

            // An out-of-range index is only logged here; the current-language search below is then
            // skipped and the fallback loop runs.
            if(SavedSettingsOptions.langageID.currentValue >= VarG.langagesListe.Length){
                Debug.LogError("langageID higher than total SavedGameOptions name translations - back to default name if available");
            }

             if(SavedSettingsOptions.langageVoiceID.currentValue >= VarG.langagesVoicesListe.Length){
                Debug.LogError("langageVoiceID higher than total SavedGameOptions name translations - back to default name if available");
            }

            //recupère le nom de la langue actuelle si possible
            if(SavedSettingsOptions.langageID.currentValue < VarG.langagesListe.Length){
                // The search looks for a string option named NAME_ followed by the current
                // language entry, so for entry E that is option NAME_E. The method returns the
                // language entry itself, not the option's text, and an empty entry is logged and
                // passed over.
                foreach(StringOption way in StringOption.listeGame){
                    if(way.nom == "NAME_" + VarG.langagesListe[SavedSettingsOptions.langageID.currentValue]){
                        if(VarG.langagesListe[SavedSettingsOptions.langageID.currentValue] != "")
                            return VarG.langagesListe[SavedSettingsOptions.langageID.currentValue];
                        else
                            Debug.Log("no " + VarG.langagesListe[SavedSettingsOptions.langageID.currentValue] + " translation for this custom game mode NAME, default to any other available, starting by english");
                    }
                }
            }

            // As a fallback, languages are tried in list order and the first non-empty entry with
            // a matching NAME_ option is returned. If none matches, a red rich-text placeholder
            // string is returned.
            for(int i = 0; i < VarG.langagesListe.Length; i++)
            {
                foreach(StringOption way in StringOption.listeGame){
                    if(way.nom == "NAME_" + VarG.langagesListe[i] && VarG.langagesListe[i] != ""){
                        return (VarG.langagesListe[i]);
                    }
                }
            }

            return ("<color=red>no name</color>");
        }

        public static void LoadFromJSON(GameOptionsData data)
        {
            // A null GameOptionsData leaves every option as it is.
            if (data == null)
            {
                return;
            }

            DebugLogList.LogSave("Load GAME Options From JSON");

            FieldInfo[] filedInfos = typeof(SavedGameOptions).GetFields();

            // Each GameOptionName is looked up by its enum name, and a missing key or non-integer
            // text leaves that option unchanged. For example, options["xanaMeteor"] = "2" calls
            // SetValue(2) on the option GetOp returns for xanaMeteor.
            foreach (GameOptionName gOP in Enum.GetValues(typeof(GameOptionName)))
            {
                string returnedParam = "";
                int paramToInt;
                if (data.options.ContainsKey(gOP.ToString())){
                    if(data.options.TryGetValue(gOP.ToString(), out returnedParam)){
                        if(int.TryParse(returnedParam, out paramToInt)){
                            LevelableOption.GetOp(gOP.ToString()).SetValue(paramToInt);
                        }
                    }
                }
            }

            // For static fields, GetValue ignores its instance argument, so the array passed there
            // has no effect. The filter keeps fields that currently hold a StringOption, and each
            // key found replaces that option's currentValue directly.
            IEnumerable<FieldInfo> listFields_StringOption = filedInfos.Where(x => x.GetValue(filedInfos).GetType() == typeof(StringOption)).ToList();
            foreach (FieldInfo field in listFields_StringOption)
            {
                string returnedParam = "";
                if (data.options.TryGetValue(field.Name, out returnedParam))
                {
                    DebugLogList.LogSave("PARAM StringOption field found in savefile, loading name = " + field.Name + " | value : " + returnedParam);

                    StringOption stringOption = (StringOption)field.GetValue(filedInfos);
                    stringOption.currentValue = returnedParam;
                }

            }

            // The list is cleared first so that slots missing from the save stay empty. Only
            // indexes below ChallengeOption.listeGame.Length are read.
            ChallengeOption.ClearList();
            for (int i = 0; i < ChallengeOption.listeGame.Length; i++)
            {
                string returnedParam = "";
                if (data.challenges.ContainsKey(i))
                {
                    if (data.challenges.TryGetValue(i, out returnedParam))
                    {
                        // Stored text has the form NAME$N, where the part before the first '$'
                        // must equal a GameObjective name other than none; text that names no
                        // objective adds nothing. For "NAME$3" in slot 2 the call becomes
                        // AddNew(GameObjectiveREF.GetByEnum(NAME), 3, 2).
                        foreach(GameObjective gOvalue in Enum.GetValues(typeof(GameObjective))){
                            if(returnedParam.Split('$')[0] == gOvalue.ToString() && gOvalue != GameObjective.none){ // separated with only objectife name and value_index for save possibilities
                                DebugLogList.LogSave("PARAM ChallengeOption field found in savefile, loading challengeID = " + i +" " + returnedParam );
                                int paramToInt;
                                // The value is read from the text after the first '$', as
                                // GameOptionsData writes it; a part that does not parse gives 0.
                                int.TryParse(returnedParam.Split('$')[1], out paramToInt);
                                ChallengeOption.AddNew(GameObjectiveREF.GetByEnum(gOvalue), paramToInt, i);
                            }
                        }
                    }
                }
            }
        }
    }
}
