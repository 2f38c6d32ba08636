using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.Cutscenes;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Trigger that plays the cutscene in valueCutscene through static members of CutsceneManager.
    /// Apart from that field it keeps no state, so the outcome of a call depends only on the field
    /// and on whether the manager is busy.
    /// </summary>
    public class SimpleCineTalkV2 : CinematicTrigger
    {
        /// <summary>
        /// Cutscene to play; nothing in this class assigns it. It may be null, and then every
        /// method here reports a message and plays nothing. Its runtime type, not its declared
        /// type, picks which SetAndPlayCutscene overload is used.
        /// </summary>
        public CutsceneContainer valueCutscene;

        /// <summary>
        /// Does not start a cutscene over a running one. A call made while the manager is busy is
        /// spent stopping the current cutscene, so valueCutscene only starts on a later call made
        /// once IsPlayingCutscene returns false.
        /// </summary>
        public override void Call()
        {
            if(CutsceneManager.IsPlayingCutscene())
            {
                // The two messages differ only in naming the requested container or the text EMPTY
                // CUTSCENE, which keeps valueCutscene.name from being read when the field is null.
                if (valueCutscene != null) MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play '" + valueCutscene.name + "' (eventCaller=" + name + ")");
                else MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play 'EMPTY CUTSCENE' (eventCaller=" + name + ")");
                // Asks the manager to skip or end the running cutscene with the flags false,
                // false, true. The return that follows means the requested cutscene is dropped,
                // not queued.
                CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }

            // A null container skips both play paths and falls through to the message at the end
            // of the method.
            if (valueCutscene != null)
            {
                // GetType() == typeof(...) is an exact type match, so a subclass of
                // LightCutsceneContainer would take the timeline branch instead. That branch casts
                // linkedDirector.playableAsset with as, which gives null rather than throwing when
                // the asset is not a TimelineAsset. The result goes to SetAndPlayCutscene with
                // DirectorWrapMode.None, true, the container itself and true.
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, DirectorWrapMode.None, true, valueCutscene, true);

                // Returning here keeps the empty-cutscene message below from being reported after
                // a start.
                return;
            }
            // Reached only when no cutscene is running and valueCutscene is null.
            MSG.AffCriticalInfo("CutsceneManager cannot SetAndPlay EMPTY CUTSCENE");
        }

        /// <summary>
        /// Same flow as Call with different arguments. A busy manager gets SkipOrEndCurrent(true,
        /// false, false), and a container that is not exactly a LightCutsceneContainer is played
        /// with DirectorWrapMode.Loop and the flags false and false.
        /// </summary>
        public void __BB_OBFUSCATOR_0()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                // As in Call, the container's name is read only in the branch where valueCutscene
                // is set. The message is built from the running cutscene's full name, this
                // object's name and fixed text.
                if (valueCutscene != null) MSG.AffCriticalInfo("OnClickTooltipBtn " + name + "skid OnTowerFullyDeactivated " + valueCutscene.name + "22" + "[X]" + CutsceneManager.cutscenePlayer.GetFullName());
                else MSG.AffCriticalInfo("lyoko" + CutsceneManager.cutscenePlayer.GetFullName() + "battleInProgress" + name + "VII");

                // Unlike Call, this passes true as the first flag and false as the third. The
                // method still returns without starting valueCutscene.
                CutsceneManager.SkipOrEndCurrent(true, false, false);
                return;
            }

            if (valueCutscene != null)
            {
                // A LightCutsceneContainer is cast and handed over whole, so the wrap mode and
                // flags on the next line apply only to the timeline path.
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, DirectorWrapMode.Loop, false, valueCutscene, false);

                return;
            }

            // Reached only when the manager is idle and no container is set.
            MSG.AffCriticalInfo("_BaseMap");
        }

        /// <summary>
        /// Variant of Call that stops a running cutscene with all three flags true. It plays a
        /// non-light container's timeline with DirectorWrapMode.Hold, true, the container and true.
        /// </summary>
        public void __BB_OBFUSCATOR_1()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("ChangeLevelEnd " + name + ", current level: " + CutsceneManager.cutscenePlayer.GetFullName() + valueCutscene.name + "Mouse ScrollWheel");
                else MSG.AffCriticalInfo("totalSave" + CutsceneManager.cutscenePlayer.GetFullName() + "_FadeCharacter" + name + "indispo");

                // Compared with Call's false, false, true, only the first two flags change here.
                CutsceneManager.SkipOrEndCurrent(true, true, true);
                return;
            }

            if (valueCutscene != null)
            {
                // The timeline branch reads linkedDirector before the manager is called, so a null
                // linkedDirector would throw there.
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, DirectorWrapMode.Hold, true, valueCutscene, true);

                return;
            }

            // Message for an idle manager with no container set.
            MSG.AffCriticalInfo("Create Attaque Tour - ");
        }

        /// <summary>
        /// Variant that stops a busy manager with (true, true, false). It plays a non-light
        /// timeline with the integer 7 cast to DirectorWrapMode, true and false as flags, and the
        /// container.
        /// </summary>
        public void __BB_OBFUSCATOR_2()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                // The message names the running cutscene, this object and, when set, the requested
                // container. No text is read from valueCutscene on the null branch.
                if (valueCutscene != null) MSG.AffCriticalInfo("Turn" + "SET acc.graph.secondaryMenu TO NONE" + CutsceneManager.cutscenePlayer.GetFullName() + "annexeCarteEmpty" + name + "pas de scanner libre de trouvé" + valueCutscene.name);
                else MSG.AffCriticalInfo("Remove ABSTRACT_TIME " + CutsceneManager.cutscenePlayer.GetFullName() + "<color=red>sheet '" + name + "BitmapContent/Spritesheet/help_backgrounds");

                CutsceneManager.SkipOrEndCurrent(true, true, false);
                return;
            }

            if (valueCutscene != null)
            {
                // C# accepts an integer cast to an enum whatever its value, so the number reaches
                // SetAndPlayCutscene as written.
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)7, true, valueCutscene, false);

                return;
            }

            MSG.AffCriticalInfo("7");
        }

        /// <summary>
        /// Variant that stops a busy manager with (true, false, true). It plays a non-light
        /// timeline with (DirectorWrapMode)5, true, the container and false.
        /// </summary>
        public void __BB_OBFUSCATOR_3()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("currawong" + CutsceneManager.cutscenePlayer.GetFullName() + ":" + valueCutscene.name + "granted" + name + "SILVERMAN");
                else MSG.AffCriticalInfo("fragment" + CutsceneManager.cutscenePlayer.GetFullName() + "" + name + "");

                CutsceneManager.SkipOrEndCurrent(true, false, true);
                return;
            }

            // As everywhere in this class, a null container skips straight to the closing message.
            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)5, true, valueCutscene, false);

                return;
            }

            MSG.AffCriticalInfo("vcom");
        }

        public void __BB_OBFUSCATOR_4()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("F_" + CutsceneManager.cutscenePlayer.GetFullName() + "hawfinch" + valueCutscene.name + "" + name + "RENDRE ENERGIE POUR VEHICULE");
                else MSG.AffCriticalInfo("customGameConfig_general" + CutsceneManager.cutscenePlayer.GetFullName() + "s" + name + "): Unknown cutscene playable");

                CutsceneManager.SkipOrEndCurrent(true, false, false);
                return;
            }

            if (valueCutscene != null)
            {
                // Light containers ignore the wrap mode on the next line; only the timeline path
                // receives it.
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)3, true, valueCutscene, false);

                return;
            }

            MSG.AffCriticalInfo("aelita");
        }

        public void __BB_OBFUSCATOR_5()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("clothesFuture" + CutsceneManager.cutscenePlayer.GetFullName() + "ms" + valueCutscene.name + " isn't VIRT !" + name);
                else MSG.AffCriticalInfo("Untagged" + CutsceneManager.cutscenePlayer.GetFullName() + "HHIDE TPS FEEDBACK (camera not TPS)" + name + "ideogrammes_idle");

                CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, DirectorWrapMode.Loop, true, valueCutscene, true);

                return;
            }

            MSG.AffCriticalInfo("onMouseOverC");
        }

        public void __BB_OBFUSCATOR_6()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo(CutsceneManager.cutscenePlayer.GetFullName() + ":" + "getMaterCode" + valueCutscene.name + "couldn't find tab, opening a new one" + name + "aelita");
                else MSG.AffCriticalInfo("]" + CutsceneManager.cutscenePlayer.GetFullName() + "dna" + name + "actionAlreadyPerformed");

                CutsceneManager.SkipOrEndCurrent(true, false, true);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)4, true, valueCutscene, true);

                return;
            }

            MSG.AffCriticalInfo("lyokoguerriers");
        }

        /// <summary>
        /// Skip flags (true, false, false); the timeline path uses (DirectorWrapMode)4, false, the
        /// container and true.
        /// </summary>
        public void __BB_OBFUSCATOR_7()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("{0:00} / {1:00} / {2:0000}" + "_Outline_Color_1" + CutsceneManager.cutscenePlayer.GetFullName() + "scrubbird" + valueCutscene.name + name + "[X]");
                else MSG.AffCriticalInfo("ResourcesLoadReplacement couldn't find " + CutsceneManager.cutscenePlayer.GetFullName() + "init sprite data" + name + "yumi");

                CutsceneManager.SkipOrEndCurrent(true, false, false);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)4, false, valueCutscene, true);

                return;
            }

            MSG.AffCriticalInfo("echecFinalisationSkid");
        }

        /// <summary>
        /// Skip flags (true, false, true); the timeline path uses (DirectorWrapMode)6, true, the
        /// container and true.
        /// </summary>
        public void __BB_OBFUSCATOR_8()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("cannot find REF " + CutsceneManager.cutscenePlayer.GetFullName() + "lecteur, callOpen, currentItem = " + valueCutscene.name + "DESCR" + name + "[SUBJECT]");
                else MSG.AffCriticalInfo("Sequences/ShopSequence" + CutsceneManager.cutscenePlayer.GetFullName() + "bellbird" + name);

                CutsceneManager.SkipOrEndCurrent(true, false, true);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)6, true, valueCutscene, true);

                return;
            }

            MSG.AffCriticalInfo("eject");
        }

        public void __BB_OBFUSCATOR_9()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                // The message reads name twice; valueCutscene.name is still read only when the
                // field is set.
                if (valueCutscene != null) MSG.AffCriticalInfo("page" + CutsceneManager.cutscenePlayer.GetFullName() + "</color>\n" + name + "scanJaugeAnim" + valueCutscene.name + "sps_jeremieFiles_ulrichYumi" + name);
                else MSG.AffCriticalInfo("submittingBugReport" + CutsceneManager.cutscenePlayer.GetFullName() + "" + name + "drainFX");

                CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)7, true, valueCutscene, false);

                return;
            }

            MSG.AffCriticalInfo("carthage");
        }

        public void __BB_OBFUSCATOR_10()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("GestionnaireVirtData missing sector" + CutsceneManager.cutscenePlayer.GetFullName() + "OnSceneLoaded: " + valueCutscene.name + "Sync_InfoComplete" + name + "_0_place");
                else MSG.AffCriticalInfo("aelita" + CutsceneManager.cutscenePlayer.GetFullName() + "skidbladnir" + name + "...");

                CutsceneManager.SkipOrEndCurrent(true, false, true);
                return;
            }

            if (valueCutscene != null)
            {
                // Both bool flags are false here, unlike Call, which passes true for both.
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)8, false, valueCutscene, false);

                return;
            }

            MSG.AffCriticalInfo("pupitre ");
        }

        public void __BB_OBFUSCATOR_11()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("IntroVideoScene" + CutsceneManager.cutscenePlayer.GetFullName() + "______" + name + "PRE_LOAD - List ProgramConfig" + valueCutscene.name + "RecastGraphReplika");
                else MSG.AffCriticalInfo("A" + CutsceneManager.cutscenePlayer.GetFullName() + "" + name + "#255D74");

                CutsceneManager.SkipOrEndCurrent(true, true, true);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)5, false, valueCutscene, true);

                return;
            }

            MSG.AffCriticalInfo("Pluriel");
        }

        public void __BB_OBFUSCATOR_12()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo(CutsceneManager.cutscenePlayer.GetFullName() + "notConnected" + name + "Assets/AddressableAssets/HelpPictos/" + valueCutscene.name + "elevator" + name + "SpawnINGCircuitConfig from list only");
                else MSG.AffCriticalInfo(CutsceneManager.cutscenePlayer.GetFullName() + "combatScene" + name + "territoireVmap" + name + "//////////////////////////////////////////////////InitialisationSTART ");

                CutsceneManager.SkipOrEndCurrent(true, false, false);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)8, false, valueCutscene, false);

                return;
            }

            MSG.AffCriticalInfo("massive_");
        }

        public void __BB_OBFUSCATOR_13()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                if (valueCutscene != null) MSG.AffCriticalInfo("TOUR_etape4 - battleFinished" + CutsceneManager.cutscenePlayer.GetFullName() + "adesactiver" + valueCutscene.name + "loadingInProgress" + name);
                else MSG.AffCriticalInfo("tv" + CutsceneManager.cutscenePlayer.GetFullName() + "aelita" + name + "splash");

                CutsceneManager.SkipOrEndCurrent(true, true, true);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)6, false, valueCutscene, true);

                return;
            }

            MSG.AffCriticalInfo("jérémie");
        }

        public void __BB_OBFUSCATOR_14()
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                // The container's name is read only on this branch; the else branch uses the
                // running cutscene and this object alone.
                if (valueCutscene != null) MSG.AffCriticalInfo(CutsceneManager.cutscenePlayer.GetFullName() + "PV superior to 100" + name + " | " + valueCutscene.name + "cadenasAnm" + name + "debarquement");
                else MSG.AffCriticalInfo(CutsceneManager.cutscenePlayer.GetFullName() + "" + name + "DelayedLaunch START" + "" + name + "superc cooldown should never start at TRUE");

                CutsceneManager.SkipOrEndCurrent(true, true, false);
                return;
            }

            if (valueCutscene != null)
            {
                if (valueCutscene.GetType() == typeof(LightCutsceneContainer)) CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)valueCutscene);
                else CutsceneManager.SetAndPlayCutscene(valueCutscene.linkedDirector.playableAsset as TimelineAsset, (DirectorWrapMode)7, true, valueCutscene, false);

                return;
            }

            // Reached only with an idle manager and no container set.
            MSG.AffCriticalInfo("couldn't generate code block");
        }
    }
}
