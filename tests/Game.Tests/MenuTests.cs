/*
 * End-to-end menu tests drive the game's own UI components through a hand-stepped engine loop
 * (EngineLoop) rather than through scene files. Each test builds the objects a scene would hold,
 * calls the entry point that a click or key would reach, and then checks static state, PlayerPrefs
 * or the files written under Application.persistentDataPath. MenuTestsKit and PauseMenuTests.Make
 * are the shared builders. Most objects are wired while still inactive and switched on afterwards,
 * so their startup runs with references already set. Every class resets EngineLoop in its
 * constructor and in Dispose, and puts back the statics it overwrites through KeepStatics.
 * File-writing tests snapshot the file list first and delete only the new files, always sparing
 * the open console log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using IFSCL;
using IFSCL.UI;
using Unity.Cloud.UserReporting.Client;
using Unity.Cloud.UserReporting.Plugin;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The radial menu's bug report, through UserReportingScript, posted with the log files to the
    // reporting server's stand-in (UserReportReceiver, named by USER_REPORTING_URL).
    public class BugReportMenuTests : IDisposable
    {
        public BugReportMenuTests()
        {
            // Each test starts from a reset loop. Dispose clears the scene builder and the
            // reporting URL before resetting again, so a later test in the same process neither
            // builds this test's ReadmeScene nor posts to a receiver that is already disposed.
            EngineLoop.Reset();
        }

        public void Dispose()
        {
            EngineLoop.SceneBuilder = null;
            Environment.SetEnvironmentVariable("USER_REPORTING_URL", null);
            EngineLoop.Reset();
        }

        static T Part<T>(string name) where T : Component
        {
            // Makes a fresh root GameObject holding only T. The form inputs built with it have no
            // parent, so they sit outside the UserReporting object.
            return new GameObject(name).AddComponent<T>();
        }

        // Runs frames until the condition holds, within a bound of real time (the post goes over the loopback).
        static bool FramesUntil(Func<bool> condition, double seconds)
        {
            // The bound is wall-clock seconds, not frames. The 2 ms sleep yields the thread
            // between frames, so work running off the loop can progress. The condition is checked
            // once more after the loop, so a condition met on the last pass still returns true,
            // and false means the time ran out.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && clock.Elapsed.TotalSeconds < seconds)
            {
                EngineLoop.Frame();
                System.Threading.Thread.Sleep(2);
            }
            return condition();
        }

        [Fact]
        public void TheRadialMenusBugReportReachesTheServerWithTheLogFiles()
        {
            // The run's own log (Application.consoleLogPath) is open; the last run's was kept beside it.
            Debug.Log("bug report test start");
            // Written before the report is built, so it exists when the script gathers
            // attachments. The finally block deletes it even when an assert fails, so it cannot
            // leak into the next run.
            string prevLog = Path.Combine(Application.persistentDataPath, "Player-prev.log");
            File.WriteAllText(prevLog, "last session's log");
            // The receiver is disposed when the method ends. Its Url goes into USER_REPORTING_URL,
            // which the report script reads, and Dispose clears the variable again.
            using var receiver = new UserReportReceiver();
            Environment.SetEnvironmentVariable("USER_REPORTING_URL", receiver.Url);
            try
            {
                // The readme scene holds the report script and its form.
                UserReportingScript script = null;
                // The builder runs for each scene being loaded and returns false for every name
                // but ReadmeScene, so only that scene gets built. The object stays inactive until
                // the form canvas and both inputs are assigned, so UserReportingScript starts up
                // with them already set.
                EngineLoop.SceneBuilder = name =>
                {
                    if (name != "ReadmeScene")
                    {
                        return false;
                    }
                    var go = new GameObject("UserReporting");
                    go.SetActive(false);
                    script = go.AddComponent<UserReportingScript>();
                    script.UserReportForm = go.AddComponent<Canvas>();
                    script.SummaryInput = Part<InputField>("Summary");
                    script.DescriptionInput = Part<InputField>("Description");
                    go.SetActive(true);
                    return true;
                };
                var radial = new GameObject("RadialMenu").AddComponent<RadialMenuShortcuts>();

                // RM_Event returns true once the bug-report button is handled. The script only
                // exists after the readme scene is built on some later frame, which is why the
                // wait below checks it for null before reading the form.
                Assert.True(radial.RM_Event(RadialButton.bugReport));
                // Waits up to 50 frames for the form canvas to be enabled, which is the sign that
                // the report was created and shown.
                Assert.True(EngineLoop.RunUntil(() => script != null && script.UserReportForm.enabled, 50));
                // Two attachments are expected: the current run's log and the kept previous log.
                // The received order is checked further down.
                Assert.Equal(2, script.CurrentUserReport.Attachments.Count);

                script.SummaryInput.text = "Lost my save";
                script.DescriptionInput.text = "The save list was empty after a restart.";
                script.SubmitUserReport();
                // Submission finishes off the frame loop. Up to 10 seconds of frames run until
                // IsSubmitting turns false, and exactly one report must then have arrived.
                Assert.True(FramesUntil(() => !script.IsSubmitting(), 10));

                var received = Assert.Single(receiver.Reports);
                Assert.Contains("Lost my save", received.Summary);
                // Only the summary travels as its own property. The description arrives as a field
                // named "Description", compared by its prefix.
                Assert.Contains(received.Fields, f => f.Name == "Description" && f.Value.StartsWith("The save list"));
                Assert.Equal(new[] { "Player.log", "Player-prev.log" }, received.Attachments.Select(a => a.FileName));
                // Attachment data arrives base64-encoded. The first must contain the Debug.Log
                // line written at the test's start, so the log is read with this run's output. The
                // second must equal the previous log's text exactly.
                Assert.Contains("bug report test start", Encoding.UTF8.GetString(Convert.FromBase64String(received.Attachments[0].DataBase64)));
                Assert.Equal("last session's log",
                    Encoding.UTF8.GetString(Convert.FromBase64String(received.Attachments[1].DataBase64)));
                // A completed submission hides the form again.
                Assert.False(script.UserReportForm.enabled);
            }
            finally
            {
                File.Delete(prevLog);
            }
        }
    }

    // The objects that the menu scenes hold, made as the scenes would hold them.
    static class MenuTestsKit
    {
        // The asset instances and lists that the kit or a test sets, given back as they were when the test ends.
        public static Action KeepStatics()
        {
            // Captures seven static references now and returns a closure that writes them back.
            // The test classes call it from a field initializer, and field initializers run before
            // the constructor body. The capture therefore happens before Sound, Popups or
            // SystemCanvas run, and SystemCanvas replaces GameSceneData.instance. It also precedes
            // any test that nulls FlagSprite.liste or GameObjectiveList.listeLoaded.
            var gameSceneData = GameSceneData.instance;
            var cursorData = IFSCL.UI.CursorData.instance;
            var colors = IFSCL.ColorParameterList.instance;
            var flags = FlagSprite.liste;
            var objectives = GameObjectiveList.listeLoaded;
            var chapters = ChapterConfig.loaded;
            var popups = PopupManager.instance;
            return () =>
            {
                GameSceneData.instance = gameSceneData;
                IFSCL.UI.CursorData.instance = cursorData;
                IFSCL.ColorParameterList.instance = colors;
                FlagSprite.liste = flags;
                GameObjectiveList.listeLoaded = objectives;
                ChapterConfig.loaded = chapters;
                PopupManager.instance = popups;
            };
        }

        // A scene object with an object or component for each of its fields of those types, as the scene file gives them.
        public static T Make<T>(string name, Transform parent) where T : Component
        {
            // The object is active from the start, so T's own startup runs before its fields are
            // filled, unlike PauseMenuTests.Make. Only public fields are visited. Each GameObject
            // field gets an empty child named after the field, and each field typed as a Component
            // gets a child carrying a component of exactly that field's type.
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            var component = go.AddComponent<T>();
            foreach (var field in typeof(T).GetFields())
            {
                if (field.FieldType == typeof(GameObject))
                {
                    var child = new GameObject(field.Name);
                    child.transform.SetParent(go.transform);
                    field.SetValue(component, child);
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    var child = new GameObject(field.Name);
                    child.transform.SetParent(go.transform);
                    field.SetValue(component, child.AddComponent(field.FieldType));
                }
            }
            return component;
        }

        public static T Part<T>(string name, Transform parent = null) where T : Component
        {
            var go = new GameObject(name);
            // With no parent the object stays at the scene root.
            if (parent != null)
            {
                go.transform.SetParent(parent);
            }
            return go.AddComponent<T>();
        }

        public static BanqueSonore Sound()
        {
            // The cursor set is loaded before the sound bank object exists.
            IFSCL.UI.CursorData.PRE_LOAD(); // the shipped cursor set (BDD/CursorData_DB)
            var go = new GameObject("BanqueSonore");
            // Kept inactive until the data asset, mixer, every AudioSource field and the low-pass
            // filter are set, so BanqueSonore and MissionMusicAI start up with them in place.
            go.SetActive(false);
            var bank = go.AddComponent<BanqueSonore>();
            go.AddComponent<MissionMusicAI>();
            bank.data = ScriptableObject.CreateInstance<BanqueSonoreData>();
            bank.data.mainAudioMixer = new UnityEngine.Audio.AudioMixer();
            // Every public AudioSource field gets its own AudioSource on the bank's object, so no
            // two channels share a source.
            foreach (var field in typeof(BanqueSonore).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            {
                field.SetValue(bank, go.AddComponent<AudioSource>());
            }
            bank.contextualMusic_cutoff = go.AddComponent<AudioLowPassFilter>();
            go.SetActive(true);
            return bank;
        }

        public static T NewPopup<T>(string name, Transform parent) where T : Popup
        {
            // Wires the parts a Popup uses when shown: an animator, a title, two content texts,
            // two button labels, and confirm and cancel buttons. All of them are children of the
            // popup.
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            var popup = go.AddComponent<T>();
            popup.animator = go.AddComponent<Animator>();
            popup.titleTXT = Part<TextMeshProUGUI>("Title", go.transform);
            popup.contentTXT = new[] { Part<TextMeshProUGUI>("Content0", go.transform), Part<TextMeshProUGUI>("Content1", go.transform) };
            popup.btnsTXT = new[] { Part<TextMeshProUGUI>("Btn0", go.transform), Part<TextMeshProUGUI>("Btn1", go.transform) };
            popup.buttonConfirm = Part<Button>("Confirm", go.transform).gameObject;
            popup.buttonCancel = Part<Button>("Cancel", go.transform).gameObject;
            // The popup is left inactive, as a hidden popup would be in the scene. The mapping
            // test checks it becomes active once PopupManager displays it.
            go.SetActive(false);
            return popup;
        }

        public static PopupManager Popups()
        {
            // One manager fills every popup slot that the tests reach. The two profile popups are
            // of their own subclasses and get the extra parts those subclasses read.
            var go = new GameObject("PopupManager");
            var manager = go.AddComponent<PopupManager>();
            manager.popupWarning = NewPopup<Popup>("Popup_Warning", go.transform);
            manager.popupSimple = NewPopup<Popup>("Popup_Simple", go.transform);
            manager.popupYesNo = NewPopup<Popup>("Popup_YesNo", go.transform);
            manager.popupImpossible = NewPopup<Popup>("Popup_Impossible", go.transform);
            manager.popupMapping = NewPopup<Popup>("Popup_Mapping", go.transform);
            manager.popupCreateOrImportProfile = NewPopup<Popup>("Popup_CreateOrImport", go.transform);
            var create = NewPopup<PopupCreateProfile>("Popup_CreateProfile", go.transform);
            // The create-profile popup's TMP input gets a placeholder text. The premenu test types
            // into it and watches the Confirm button's state.
            create.inputField = Part<TMP_InputField>("Name", create.transform);
            create.inputField.placeholder = Part<TextMeshProUGUI>("Placeholder", create.transform);
            manager.popupCreateProfile = create;
            var import = NewPopup<PopupImportProfile>("Popup_ImportProfile", go.transform);
            import.entryPrefab = Part<Toggle>("Entry", import.transform).gameObject;
            // The entry's label. The import test reads each spawned entry's text through
            // GetComponentInChildren<TextMeshProUGUI>.
            Part<TextMeshProUGUI>("EntryTitle", import.entryPrefab.transform);
            import.noDataFoundTXT = new GameObject("NoData");
            import.scrollContent = new GameObject("Content");
            import.dropdown = new GameObject("Dropdown");
            import.dataSelectedTXT = Part<TextMeshProUGUI>("Selected", import.transform);
            import.inputField = Part<TMP_InputField>("Name", import.transform);
            manager.popupImportProfile = import;
            // Holds all eight popups built here. popupPlayStoryFirst is not among them; the
            // custom-game test creates it afterwards and assigns it to the manager.
            manager.listePopups = new[] { manager.popupWarning, manager.popupSimple, manager.popupYesNo, manager.popupImpossible,
                manager.popupMapping, manager.popupCreateOrImportProfile, manager.popupCreateProfile, import };
            return manager;
        }

        public static SystemWorldCanvas SystemCanvas()
        {
            // Replaces the scene data with an empty asset, which KeepStatics puts back after the
            // test. Tests that need the real data load GameSceneData_DB after calling this,
            // because calling it later would overwrite that data.
            GameSceneData.instance = ScriptableObject.CreateInstance<GameSceneData>();
            var go = new GameObject("SystemWorldCanvas");
            var system = go.AddComponent<SystemWorldCanvas>();
            system.canvas = go.AddComponent<Canvas>();
            system.antiClick = new GameObject("AntiClick");
            system.antiClick.transform.SetParent(go.transform);
            var loadingGo = new GameObject("LoadingScreen");
            loadingGo.transform.SetParent(go.transform);
            // The loading screen stays inactive while its many fields are set, and it is only
            // stored in _loadingScreen. The tests then check LoadingScreen.IsActive after a
            // transition starts.
            loadingGo.SetActive(false);
            var loading = loadingGo.AddComponent<LoadingScreen>();
            loading.canvasGroup = loadingGo.AddComponent<CanvasGroup>();
            loading.detailInfo = Part<TextMeshProUGUI>("Detail", loadingGo.transform);
            loading.xanaIcon = Part<Image>("Xana", loadingGo.transform);
            loading.bootIcon = new GameObject("Boot");
            loading.backgroundLoadingMenuToGame = Part<Image>("Background", loadingGo.transform).gameObject;
            loading.bgSprite = Part<Image>("Bg", loadingGo.transform);
            loading.chapterPic = Part<Image>("ChapterPic", loadingGo.transform);
            loading.loadingInfoTxt = Part<TextMeshProUGUI>("LoadingInfo", loadingGo.transform);
            loading.hintBox = Part<IFSCL.UI.HintBox>("HintBox", loadingGo.transform);
            // The hint box is a component of its own. Its canvas group and texts are added to the
            // hint box's object, not to the loading screen's.
            loading.hintBox.cv = loading.hintBox.gameObject.AddComponent<CanvasGroup>();
            loading.hintBox.contentTXT = Part<TextMeshProUGUI>("HintText", loading.hintBox.transform);
            loading.hintBox.titleTXT = Part<TextMeshProUGUI>("HintTitle", loading.hintBox.transform);
            loading.hintBox.SpritePortrait = Part<Image>("HintPortrait", loading.hintBox.transform);
            loading.confirmStart = new GameObject("ConfirmStart");
            // An empty array rather than null; this screen has no such labels.
            loading.clickToContinue = new Text[0];
            loading.anchorBoot = Part<RectTransform>("AnchorBoot", loadingGo.transform);
            loading.chapterTitleCard = new GameObject("ChapterTitleCard");
            loading.chapterTitleTXT = Part<TextMeshProUGUI>("ChapterTitle", loadingGo.transform);
            loading.chapterNumTXT = Part<TextMeshProUGUI>("ChapterNum", loadingGo.transform);
            loading.loadingSaveCard = new GameObject("LoadingSaveCard");
            loading.loadingSaveCardTXT = Part<TextMeshProUGUI>("SaveCard", loadingGo.transform);
            loading.loadingSaveInfoTXT = Part<TextMeshProUGUI>("SaveInfo", loadingGo.transform);
            system._loadingScreen = loading;
            return system;
        }
    }

    // A key remapped through the mapping popup (KeyboardInputs.SetKeyboardKey), kept in the PlayerPrefs; and
    // the quit confirmation (UI/Popup) of the menu's quit button (MenuButtonAction).
    public class PopupMenuTests : IDisposable
    {
        /// <summary>
        /// Both values are captured by field initializers, before the constructor builds the sound
        /// bank or a test rebinds keyLeft.
        /// </summary>
        readonly Action restoreStatics = MenuTestsKit.KeepStatics();
        readonly KeyCode leftBefore = KeyboardInputs.keyLeft;

        public PopupMenuTests()
        {
            EngineLoop.Reset();
            MenuTestsKit.Sound();
        }

        public void Dispose()
        {
            restoreStatics();
            KeyboardInputs.keyLeft = leftBefore;
            EngineLoop.Reset();
        }

        static void Press(KeyCode key)
        {
            // The key is down for exactly one frame and released on the next, so it registers as a
            // single press.
            Input.PressKey(key);
            EngineLoop.Frame();
            Input.ReleaseKey(key);
            EngineLoop.Frame();
        }

        [Fact]
        public void AKeyPressedOnTheMappingPopupIsBoundAndKept()
        {
            PopupManager manager = MenuTestsKit.Popups();
            // One frame runs before anything is displayed, so the manager has been through an
            // update first.
            EngineLoop.Frame();

            // The second argument is the PlayerPrefs key of the binding being remapped; the checks
            // below read the same key back.
            PopupManager.DisplayMapping(TypePopup.mapKey, "keyboardInput_Left");
            Assert.True(manager.popupMapping.gameObject.activeSelf);
            Press(KeyCode.J);

            // Binding changes both the live key and the stored pref, where J is stored as "J".
            Assert.Equal(KeyCode.J, KeyboardInputs.keyLeft);
            Assert.Equal("J", PlayerPrefs.GetString("keyboardInput_Left"));
            // Right after the key the popup is Closing, not yet fully closed.
            Assert.Equal(OpenCloseStatus.Closing, manager.popupMapping.status);
            // The live key is overwritten, then UpdateControlStrings is called, and J comes back.
            // This shows the binding is read back from PlayerPrefs and not only held in memory.
            KeyboardInputs.keyLeft = KeyCode.A;
            KeyboardInputs.UpdateControlStrings();
            Assert.Equal(KeyCode.J, KeyboardInputs.keyLeft);
        }

        [Fact]
        public void QuittingAsksFirstAndQuitsOnlyOnConfirm()
        {
            PopupManager manager = MenuTestsKit.Popups();
            MenuTestsKit.SystemCanvas();
            var button = MenuTestsKit.Part<MenuButton>("QuitButton");
            // The button is built by hand rather than through Make, with only the action and the
            // Button that MenuButtonAction reads.
            button.enm = BtnLineAction.QuitGame;
            button.bt = button.gameObject.AddComponent<Button>();
            EngineLoop.Frame();

            // The quit button's left click opens the warning popup as a quit confirmation instead
            // of quitting.
            MenuButtonAction.Call(button, BtnLineStatus.LeftClick, MenuBaseModes.main);
            Assert.True(manager.popupWarning.gameObject.activeSelf);
            Assert.Equal(TypePopup.quitGameConfirm, manager.popupWarning.typePopup);
            // Escape dismisses the confirmation. 120 frames give any delayed quit time to happen,
            // and none must.
            Press(KeyCode.Escape);
            EngineLoop.Run(120);
            Assert.False(EngineLoop.QuitRequested);

            // Finishes the popup's closing animation by hand, since no animation plays here. The
            // same warning popup can then be shown again by the second click.
            manager.popupWarning.AnmOnDisappearEnd();
            MenuButtonAction.Call(button, BtnLineStatus.LeftClick, MenuBaseModes.main);
            // This time Return confirms, and the quit request must follow within 120 frames.
            Press(KeyCode.Return);
            EngineLoop.Run(120);
            Assert.True(EngineLoop.QuitRequested);
        }
    }

    // The premenu's text and voice languages chosen on its flags (UI/PremenuScene, FlagButton), the disclaimer, then
    // a profile created (UI/PopupCreateProfile) and kept in the profile file; the click on the title screen through
    // UI/LoadingScreen.Call to the scene that the transition names.
    public class PremenuMenuTests : IDisposable
    {
        readonly Action restoreStatics = MenuTestsKit.KeepStatics();
        readonly string[] filesBefore;
        /// <summary>
        /// Language strings, language ids and the username are all global. Each is saved here and
        /// written back in Dispose, because the tests change them.
        /// </summary>
        readonly string languageBefore = VarG.langage;
        readonly string voicesBefore = VarG.langageVoices;
        readonly string usernameBefore = IFSCL.Save.SavedProfileOptions.username;
        readonly int languageIdBefore = IFSCL.Save.SavedSettingsOptions.langageID.currentValue;
        readonly int voicesIdBefore = IFSCL.Save.SavedSettingsOptions.langageVoiceID.currentValue;

        public PremenuMenuTests()
        {
            EngineLoop.Reset();
            // The directory is created first, because GetFiles throws when it is missing, as on a
            // machine that never ran the game. The snapshot lets Dispose delete only the files
            // these tests write.
            Directory.CreateDirectory(Application.persistentDataPath);
            filesBefore = Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories);
            // Both startup stages are marked done, since the premenu is entered directly without
            // going through them.
            GamePreInit.fullyLoaded = true;
            LauncherScene.hasBeenLoadedOnce = true;
            // The flag list is cleared and loaded again through its preload task, so the premenu's
            // flags come from a fresh load.
            FlagSprite.liste = null;
            GameSceneObjects.Preload(FlagSprite.Task_LOAD);
            // This builder accepts every name and builds nothing, so loads succeed without
            // creating objects. PremenuScene becomes the active scene, and the title-screen test
            // later waits for the switch to MenuScene.
            EngineLoop.SceneBuilder = name => true;
            EngineLoop.LoadSceneNow("PremenuScene");
            MenuTestsKit.Sound();
            MenuTestsKit.Popups();
            MenuTestsKit.SystemCanvas();
        }

        public void Dispose()
        {
            restoreStatics();
            EngineLoop.SceneBuilder = null;
            GamePreInit.fullyLoaded = false;
            LauncherScene.hasBeenLoadedOnce = false;
            VarG.langage = languageBefore;
            VarG.langageVoices = voicesBefore;
            IFSCL.Save.SavedProfileOptions.username = usernameBefore;
            IFSCL.Save.SavedSettingsOptions.langageID.currentValue = languageIdBefore;
            IFSCL.Save.SavedSettingsOptions.langageVoiceID.currentValue = voicesIdBefore;
            // Only files absent from the constructor's snapshot are deleted. The console log is
            // skipped even if it first appeared after the snapshot, because the running process
            // holds it open.
            foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories).Except(filesBefore).Where(f => f != Application.consoleLogPath))
            {
                File.Delete(file);
            }
            EngineLoop.Reset();
        }

        static FlagButton[] Flags(string name, bool forVoices, int count, Transform parent)
        {
            // Builds a SpawnLangageFlags list with one flag image per language, each carrying a
            // FlagButton child and an outline object. The buttons come back in list order, so
            // texts[1] is the second entry in VarG's text languages, the one the first-launch test
            // expects to give "fr".
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            var spawn = go.AddComponent<SpawnLangageFlags>();
            spawn.forVoices = forVoices;
            var buttons = new FlagButton[count];
            for (int i = 0; i < count; i++)
            {
                var flag = MenuTestsKit.Part<Image>("Flag" + i, go.transform).gameObject;
                buttons[i] = MenuTestsKit.Part<FlagButton>("Button", flag.transform);
                buttons[i].selectionOutline = new GameObject("Outline");
                spawn.langageFlags.Add(flag);
            }
            return buttons;
        }

        static PremenuScene Premenu(out FlagButton[] texts, out FlagButton[] voices)
        {
            // Inactive while wired, so PremenuScene starts with its texts, both title objects, the
            // container and both flag lists already set. Each list has as many flags as the
            // matching VarG language array has entries.
            var go = new GameObject("Premenu");
            go.SetActive(false);
            var premenu = go.AddComponent<PremenuScene>();
            premenu.legal = new GameObject("Legal");
            premenu.textLanguageTXT = MenuTestsKit.Part<TextMeshProUGUI>("TextLanguage", go.transform);
            premenu.voiceLanguageTXT = MenuTestsKit.Part<TextMeshProUGUI>("VoiceLanguage", go.transform);
            premenu.legalTXT = MenuTestsKit.Part<TextMeshProUGUI>("LegalText", go.transform);
            premenu.clickToStart = MenuTestsKit.Part<TextMeshProUGUI>("ClickToStart", go.transform);
            premenu.langageSelectionContainer = new GameObject("Languages");
            premenu.langageSelectionContainer.transform.SetParent(go.transform);
            texts = Flags("Texts", false, VarG.langagesListe.Length, go.transform);
            voices = Flags("Voices", true, VarG.langagesVoicesListe.Length, go.transform);
            premenu.langageSelection_Texts = new GameObject("TextLanguageTitle");
            premenu.langageSelection_Voices = new GameObject("VoiceLanguageTitle");
            go.SetActive(true);
            return premenu;
        }

        [Fact]
        public void AFirstLaunchChoosesTheLanguagesThenCreatesAProfile()
        {
            // With the username "noname" the premenu takes the first-launch path. The title-screen
            // test sets a real name and skips the language choice.
            IFSCL.Save.SavedProfileOptions.username = "noname";
            PremenuScene premenu = Premenu(out FlagButton[] texts, out FlagButton[] voices);
            // Waits up to 60 frames for the click-to-start prompt to hide, which is when the
            // text-language choice appears. The voice choice appears only after a text flag is
            // clicked.
            Assert.True(EngineLoop.RunUntil(() => !premenu.clickToStart.gameObject.activeSelf, 60));
            Assert.True(premenu.langageSelection_Texts.activeSelf);
            Assert.False(premenu.langageSelection_Voices.activeSelf);

            texts[1].OnClick();
            Assert.Equal("fr", VarG.langage);
            Assert.True(premenu.langageSelection_Voices.activeSelf);
            voices[0].OnClick();
            Assert.Equal("en", VarG.langageVoices);
            // Choosing the voice language shows the disclaimer, and the popupImpossible slot is
            // the one that carries it.
            Popup disclaimer = PopupManager.instance.popupImpossible;
            Assert.Equal(TypePopup.disclaimer, disclaimer.typePopup);

            // Confirming the disclaimer brings back the prompt and opens the create-or-import
            // choice. The test then goes straight to profile creation.
            disclaimer.Confirm();
            Assert.True(premenu.clickToStart.gameObject.activeSelf);
            Assert.Equal(TypePopup.createOrImportProfile, PopupManager.instance.popupCreateOrImportProfile.typePopup);
            PopupManager.instance.DisplayCreateProfile();
            var create = (PopupCreateProfile)PopupManager.instance.popupCreateProfile;
            EngineLoop.Frame();
            // A two-letter name leaves Confirm disabled, and a seven-letter one enables it. A
            // frame runs after each change, because the popup updates its button in the loop and
            // not on assignment.
            create.inputField.text = "no";
            EngineLoop.Frame();
            Assert.False(create.buttonConfirm.GetComponent<Button>().enabled);
            create.inputField.text = "Jeremie";
            EngineLoop.Frame();
            Assert.True(create.buttonConfirm.GetComponent<Button>().enabled);
            create.Confirm();

            // The in-memory name is reset before loading, so the name read back proves Confirm
            // wrote the profile file. Language id 1 matches the text flag clicked at index 1.
            IFSCL.Save.SavedProfileOptions.username = "noname";
            IFSCL.Save.SaveGameManager.LoadSettingsAndProfile();
            Assert.Equal("Jeremie", IFSCL.Save.SavedProfileOptions.username);
            Assert.Equal(1, IFSCL.Save.SavedSettingsOptions.langageID.currentValue);
        }

        // The import popup (UI/PopupImportProfile) lists the profile that an earlier cycle left (IFSCL<n>Xprofile) and imports it.
        [Fact]
        public void AnEarlierCyclesProfileIsListedThenImported()
        {
            IFSCL.Save.SavedProfileOptions.username = "Jeremie";
            // The profile is saved under the current version's name (IFSCL +
            // VarG.followTxtVersionX + profile.json), then renamed to IFSCL4Xprofile.json. The
            // import popup must then find it as another cycle's profile.
            IFSCL.Save.SaveGameManager.SaveProfile();
            string folder = IFSCL.Save.SaveFolderUtilities.GetCLGamesFolder();
            File.Move(Path.Combine(folder, "IFSCL" + VarG.followTxtVersionX + "profile.json"), Path.Combine(folder, "IFSCL4Xprofile.json"));
            // The name is reset, so only the import can set it back.
            IFSCL.Save.SavedProfileOptions.username = "noname";

            PopupManager.instance.DisplayImportProfile();
            var import = (PopupImportProfile)PopupManager.instance.popupImportProfile;
            // Exactly one entry is spawned. Its label is the saved name in quotes, followed by the
            // cycle in brackets.
            GameObject entry = Assert.Single(import.spawnButtons);
            Assert.Equal("'Jeremie' (4X)", entry.GetComponentInChildren<TextMeshProUGUI>().text);
            // Turning the entry's toggle on selects it, and Confirm then loads that profile's
            // name.
            entry.GetComponent<Toggle>().isOn = true;
            import.Confirm();
            Assert.Equal("Jeremie", IFSCL.Save.SavedProfileOptions.username);
        }

        [Fact]
        public void TheTitleScreensClickLoadsTheMenuScene()
        {
            IFSCL.Save.SavedProfileOptions.username = "Jeremie";
            PremenuScene premenu = Premenu(out _, out _);
            // With a stored username the premenu skips the language choice. The container is
            // hidden within 60 frames and the click-to-start prompt stays shown.
            Assert.True(EngineLoop.RunUntil(() => !premenu.langageSelectionContainer.activeSelf, 60));
            Assert.True(premenu.clickToStart.gameObject.activeSelf);

            // The click starts the loading screen at once. Up to 200 frames then run until
            // MenuScene is the active scene, and the recorded transition must be introToMenu.
            premenu.ClickScreen();
            Assert.True(LoadingScreen.IsActive());
            Assert.True(EngineLoop.RunUntil(() => SceneManager.GetActiveScene().name == "MenuScene", 200));
            Assert.Equal(TransitionType.introToMenu, LoadingScreen.lastTransitionType);
        }
    }

    // An option changed through MenuButtonAction (difficulty) and kept in the settings file; a challenge
    // added on the custom game's page of the started menu (ChallengeBloc, ChallengeOption.AddNew) and a preset picked
    // (LayoutCustomPresets), kept in the profile.
    public class OptionsMenuTests : IDisposable
    {
        readonly Action restoreStatics = MenuTestsKit.KeepStatics();
        readonly string[] filesBefore;
        /// <summary>
        /// The difficulty, game mode and play-story-first flag are global options. The tests change
        /// them, and Dispose writes them back.
        /// </summary>
        readonly int difficultyBefore = IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue;
        readonly GameMode modeBefore = VarG.gameMode;
        readonly int playStoryFirstBefore = IFSCL.Save.SavedProfileOptions.playStoryFirstDisplayed.currentValue;

        public OptionsMenuTests()
        {
            EngineLoop.Reset();
            Directory.CreateDirectory(Application.persistentDataPath);
            filesBefore = Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories);
            MenuTestsKit.Sound();
        }

        public void Dispose()
        {
            restoreStatics();
            IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue = difficultyBefore;
            // The tests install a menu as the current one and move the menu mode. Both are cleared
            // so the next test does not find them.
            MenuBase.baseInstance = null;
            MenuBase.currentMenuMode = MenuBaseModes.none;
            GamePreInit.fullyLoaded = false;
            EngineLoop.SceneBuilder = null;
            IFSCL.Save.SavedProfileOptions.playStoryFirstDisplayed.currentValue = playStoryFirstBefore;
            VarG.gameMode = modeBefore;
            // The challenge test saves a preset and records it in the profile. The file names are
            // emptied and the challenge list regenerated empty, so no later test inherits them.
            IFSCL.Save.SavedGameOptions.filename = "";
            IFSCL.Save.SavedProfileOptions.lastFilename = "";
            IFSCL.Save.ChallengeOption.GenerateEmptyChallenges();
            foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories).Except(filesBefore).Where(f => f != Application.consoleLogPath))
            {
                File.Delete(file);
            }
            EngineLoop.Reset();
        }

        [Fact]
        public void TheDifficultyButtonRaisesTheLevelAndTheSettingsFileKeepsIt()
        {
            // The options screen of the main menu, with its description panel (its Awake names it the current menu).
            var menuObject = new GameObject("MenuBaseMain");
            menuObject.SetActive(false);
            var menu = menuObject.AddComponent<MenuBaseMain>();
            menu.descr = MenuTestsKit.Part<MenuDescr>("Descr", menuObject.transform);
            menu.descr.mainTXT = MenuTestsKit.Part<TextMeshProUGUI>("DescrText", menu.descr.transform);
            menu.descr.content = new GameObject("DescrContent");
            menu.descr.background = MenuTestsKit.Part<CanvasGroup>("DescrBackground", menu.descr.transform);
            menu.descr.readDevPlan = new GameObject("ReadDevPlan");
            menu.descr.groupInfo = new GameObject("GroupInfo");
            menu.descr.groupInfoTXT = MenuTestsKit.Part<TextMeshProUGUI>("GroupInfoText", menu.descr.transform);
            menu.descr.groupInfoIcon = MenuTestsKit.Part<Image>("GroupInfoIcon", menu.descr.transform);
            MenuBase.baseInstance = menu;
            var button = MenuTestsKit.Part<MenuButton>("Difficulty");
            button.enm = BtnLineAction.Difficulty;
            button.bt = button.gameObject.AddComponent<Button>();
            // Starts at level 1, so one left click should give 2.
            IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue = 1;

            // The click also fills the description panel. Its content is shown, and the text
            // before the first '<' must be the difficulty description with its first letter
            // uppercased. Anything after that '<' is left out of the comparison.
            MenuButtonAction.Call(button, BtnLineStatus.LeftClick, MenuBaseModes.options);
            Assert.Equal(2, IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue);
            Assert.True(menu.descr.content.activeSelf);
            Assert.Equal(MSG.GetOptionDescr("difficultyDESCR").UppercaseFirst(), menu.descr.mainTXT.text.Split('<')[0]);

            // Zeroing the level and reading the settings back gives 2, which proves the click
            // wrote the settings file.
            IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue = 0;
            IFSCL.Save.SaveGameManager.LoadSettingsAndProfile();
            Assert.Equal(2, IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue);
        }

        [Fact]
        public void AChallengeAddedOnTheCustomGamesPageShowsItsBlocAndThePresetPickSavesTheProfile()
        {
            // The menu scene as the engine starts it: the start's hooks, the scene, its objects (the menu, the custom game's
            // page with a challenge slot and its presets' dropdown), the launcher's preload done.
            if (LevelableOption.listeCustomGame.Count == 0) IFSCL.Save.SavedGameOptions.GenerateLevelableOption(); // the start's hooks
            // Runs the assembly's startup hooks of both load types, in the order the engine runs
            // them before the first scene.
            EngineLoop.RunInitializeHooks(typeof(DebugLogList).Assembly, RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSceneLoad);
            EngineLoop.SceneBuilder = name => true;
            EngineLoop.LoadSceneNow("MenuScene");
            GamePreInit.fullyLoaded = true;
            DataLoader.carteJeuAPPV_sp = DataLoader.challengesIcon_sp = null; // a fresh run's state: no sprite data loaded yet
            // popupPlayStoryFirst goes on top of the kit's popups, as a child of the manager. The
            // custom-game tile shows it to a profile that has not played the story.
            MenuTestsKit.Popups().popupPlayStoryFirst = MenuTestsKit.NewPopup<Popup>("Popup_PlayStoryFirst", PopupManager.instance.transform);
            // PauseMenuTests.Make is used so the quick loading screen's serialized fields get
            // filled as well.
            MenuTestsKit.SystemCanvas().quickLoadingScreen = PauseMenuTests.Make<IFSCL.UI.QuickLoadingScreen>("QuickLoadingScreen");
            // The real scene data is loaded only after SystemCanvas, which would otherwise replace
            // it with an empty asset.
            GameSceneData.instance = Resources.Load<GameSceneData>("GameSceneData_DB");
            GameObjectiveList.listeLoaded = null;
            // Left inactive, so the test can add buttons, capsules and the challenge page before
            // the menu starts.
            var menu = PauseMenuTests.Make<MenuBaseMain>("MenuBaseMain", false);
            // Adds the alongside components first, then T with its fields filled, all while the
            // object is inactive. It then parents the object and activates it, so T starts up in
            // its place in the menu's hierarchy.
            T Ui<T>(string name, Transform parent, params Type[] alongside) where T : Component
            {
                T component = PauseMenuTests.Make<T>(name, false, alongside);
                component.transform.SetParent(parent);
                component.gameObject.SetActive(true);
                return component;
            }
            menu.createdByTXT.gameObject.AddComponent<Button>();
            // The capsule's object holds a ButtonLine together with a BtnCapsule, a Button and a
            // text. GetComponent takes the BtnCapsule from that same object.
            menu.startCapsule = Ui<ButtonLine>("StartCapsule", menu.transform, typeof(BtnCapsule), typeof(Button), typeof(TextMeshProUGUI)).GetComponent<BtnCapsule>();
            menu.backCapsule = Ui<ButtonLine>("BackCapsule", menu.transform, typeof(BtnCapsule), typeof(Button), typeof(TextMeshProUGUI)).GetComponent<BtnCapsule>();
            // The tile's action is set after it has started. The click below reads enm when it
            // happens.
            var customTile = Ui<ButtonLine>("CustomCreate", menu.layoutMainTiles.transform, typeof(Button), typeof(TextMeshProUGUI));
            customTile.enm = BtnLineAction.CustomMode_Create;
            LayoutChallenges challenges = menu.layoutCustomGame.layoutChallenges;
            // The challenge slots go under a new Array object inside the challenges layout.
            challenges.array = new GameObject("Array").transform;
            challenges.array.SetParent(challenges.transform);
            var bloc = Ui<ChallengeBloc>("ChallengeBloc", challenges.array);
            // Index 0: the first challenge in the custom game's list.
            bloc.listID = 0;
            bloc.tooltipRemoveBtn.gameObject.AddComponent<TranslateText>();
            // The tooltip's one choice, holding the objective the test later expects to see on the
            // slot.
            var pick = Ui<ChallengeBloc_TooltipBtn>("TooltipBtn", bloc.tooltipBtnsContainer.transform);
            pick.gameObjective = GameObjective.challenge_buildLyoko;
            challenges.challengeBlocs = new[] { bloc };
            challenges.gameObject.SetActive(true);
            LayoutCustomPresets presets = menu.layoutCustomGame.layoutCustomPresets;
            presets.transform.SetParent(menu.transform);
            // The preset entry prefab gets a toggle, a name label and a delete button, the parts
            // that each spawned entry is read through below.
            presets.entryPrefab.AddComponent<Toggle>();
            MenuTestsKit.Part<TextMeshProUGUI>("EntryName", presets.entryPrefab.transform);
            MenuTestsKit.Part<Button>("EntryDelete", presets.entryPrefab.transform);
            MenuTestsKit.Part<TextMeshProUGUI>("DataFileName", presets.dataFileBtn.transform);
            presets.inputField.placeholder = MenuTestsKit.Part<TextMeshProUGUI>("Placeholder", presets.inputField.transform);
            // Every object under the menu, inactive ones included, gets a RectTransform, as UI
            // objects in a scene file have.
            foreach (Transform t in menu.GetComponentsInChildren<Transform>(true))
                t.gameObject.AddComponent<RectTransform>();
            menu.layout.AddComponent<CanvasGroup>();
            // Two frames after activation let the menu start; it must come up in main mode.
            menu.gameObject.SetActive(true);
            EngineLoop.Run(2);
            Assert.Equal(MenuBaseModes.main, MenuBase.currentMenuMode);

            // The custom game's tile: a first profile is asked to play the story first, the next click opens the page.
            var click = new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left };
            customTile.GetComponent<ButtonAsChild>().OnPointerClick(click);
            // The popup is confirmed directly, with no frames run in between. The second click
            // then opens the page.
            PopupManager.instance.popupPlayStoryFirst.Confirm();
            customTile.GetComponent<ButtonAsChild>().OnPointerClick(click);
            Assert.Equal(MenuBaseModes.customGameConfig_startup, MenuBase.currentMenuMode);
            // Two frames let the page set itself up before its slot is clicked.
            EngineLoop.Run(2);

            // The challenge picked in its slot's tooltip shows its icon; the page moves off the default preset to one of its
            // own (LayoutCustomPresets.OnCustomGameValueChanged), refreshes, and the profile remembers that preset.
            bloc.OnClick();
            // bloc.OnClick opens the slot's tooltip, and invoking the choice's onClick picks the
            // objective.
            pick.btn.onClick.Invoke();
            Assert.True(bloc.visual.gameObject.activeSelf);
            // The slot's sprite is named after the objective's enum name.
            Assert.Equal(GameObjective.challenge_buildLyoko.ToString(), bloc.visual.sprite.name);
            // The preset file name is read while in memory. lastFilename is then cleared and the
            // profile loaded, so the match proves the profile was saved with it.
            string preset = IFSCL.Save.SavedGameOptions.filename;
            Assert.NotEqual("params_default.json", preset);
            IFSCL.Save.SavedProfileOptions.lastFilename = "";
            IFSCL.Save.SaveGameManager.LoadSettingsAndProfile();
            Assert.Equal(preset, IFSCL.Save.SavedProfileOptions.lastFilename);

            // The default preset picked in the dropdown: the page refreshes (its slot empty again) and the profile remembers it.
            presets.OpenDropdown(presets.dropdown);
            // Last takes the final entry whose label is the default preset's name. Turning its
            // toggle on is what picks it, with no Confirm.
            presets.spawnButtons.Last(b => b.GetComponentInChildren<TextMeshProUGUI>().text == MSG.GetOptionNames("$presetDefault")).GetComponent<Toggle>().isOn = true;
            // Back on the default preset the slot has no challenge, so its icon hides.
            Assert.False(bloc.visual.gameObject.activeSelf);
            IFSCL.Save.SaveGameManager.LoadSettingsAndProfile();
            Assert.Equal("params_default.json", IFSCL.Save.SavedProfileOptions.lastFilename);
        }

        [Fact]
        public void AClickOnAnIconStyleOptionShowsItsNewLevel()
        {
            // The menu scene as the engine starts it: its options tile and its option lines, the first one icon-style
            // (recolorImage, as the scene sets it).
            EngineLoop.RunInitializeHooks(typeof(DebugLogList).Assembly, RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSceneLoad);
            EngineLoop.SceneBuilder = name => true;
            EngineLoop.LoadSceneNow("MenuScene");
            GamePreInit.fullyLoaded = true;
            MenuTestsKit.Popups();
            MenuTestsKit.SystemCanvas().quickLoadingScreen = PauseMenuTests.Make<IFSCL.UI.QuickLoadingScreen>("QuickLoadingScreen");
            GameSceneData.instance = Resources.Load<GameSceneData>("GameSceneData_DB");
            var menu = PauseMenuTests.Make<MenuBaseMain>("MenuBaseMain", false);
            T Ui<T>(string name, Transform parent, params Type[] alongside) where T : Component
            {
                T component = PauseMenuTests.Make<T>(name, false, alongside);
                component.transform.SetParent(parent);
                component.gameObject.SetActive(true);
                return component;
            }
            menu.createdByTXT.gameObject.AddComponent<Button>();
            menu.startCapsule = Ui<ButtonLine>("StartCapsule", menu.transform, typeof(BtnCapsule), typeof(Button), typeof(TextMeshProUGUI)).GetComponent<BtnCapsule>();
            menu.backCapsule = Ui<ButtonLine>("BackCapsule", menu.transform, typeof(BtnCapsule), typeof(Button), typeof(TextMeshProUGUI)).GetComponent<BtnCapsule>();
            var optionsTile = Ui<ButtonLine>("Options", menu.layoutMainTiles.transform, typeof(Button), typeof(TextMeshProUGUI));
            optionsTile.enm = BtnLineAction.Options;
            // Four option lines, Line00 to Line03, under the menu's line layout. The same four
            // objects serve the options page and then the accessibility page.
            var lines = Enumerable.Range(0, 4).Select(i => Ui<ButtonLine>("Line0" + i, menu.layoutLines.transform, typeof(Button), typeof(TextMeshProUGUI))).ToArray();
            lines[0].recolorImage = true;
            foreach (Transform t in menu.GetComponentsInChildren<Transform>(true))
                t.gameObject.AddComponent<RectTransform>();
            menu.layout.AddComponent<CanvasGroup>();
            // Level 1 is saved before the menu starts, so the menu reads 1 and a single click
            // gives 2.
            IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue = 1;
            IFSCL.Save.SaveGameManager.SaveSettingsAndProfile(); // the player's stored settings, which the menu reads at its start
            menu.gameObject.SetActive(true);
            EngineLoop.Run(2);

            // The options tile, then the accessibility line, then the difficulty line: the level goes up and the line shows it.
            var click = new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left };
            optionsTile.GetComponent<ButtonAsChild>().OnPointerClick(click);
            Assert.Equal(MenuBaseModes.options, MenuBase.currentMenuMode);
            // On the options page the fourth line opens accessibility. There the first line is
            // difficulty.
            lines[3].GetComponent<ButtonAsChild>().OnPointerClick(click);
            Assert.Equal(MenuBaseModes.accessibility, MenuBase.currentMenuMode);
            lines[0].GetComponent<ButtonAsChild>().OnPointerClick(click);
            Assert.Equal(2, IFSCL.Save.SavedSettingsOptions.difficultyLevel.currentValue);
            // The line's text must contain the translated word for the new level: "hard" for level
            // 2.
            Assert.Contains(MSG.GetWord("hard"), lines[0].GetComponent<TextMeshProUGUI>().text);
        }

        // The custom games' tooltips turned off on the options screen stay off when the settings are read back at the next start.
        [Fact]
        public void TooltipsTurnedOffStayOffAfterTheSettingsAreReadBack()
        {
            // The options screen of the main menu, with its description panel (its Awake names it the current menu).
            var menuObject = new GameObject("MenuBaseMain");
            menuObject.SetActive(false);
            var menu = menuObject.AddComponent<MenuBaseMain>();
            menu.descr = MenuTestsKit.Part<MenuDescr>("Descr", menuObject.transform);
            menu.descr.mainTXT = MenuTestsKit.Part<TextMeshProUGUI>("DescrText", menu.descr.transform);
            menu.descr.content = new GameObject("DescrContent");
            menu.descr.background = MenuTestsKit.Part<CanvasGroup>("DescrBackground", menu.descr.transform);
            menu.descr.readDevPlan = new GameObject("ReadDevPlan");
            menu.descr.groupInfo = new GameObject("GroupInfo");
            menu.descr.groupInfoTXT = MenuTestsKit.Part<TextMeshProUGUI>("GroupInfoText", menu.descr.transform);
            menu.descr.groupInfoIcon = MenuTestsKit.Part<Image>("GroupInfoIcon", menu.descr.transform);
            MenuBase.baseInstance = menu;
            var button = MenuTestsKit.Part<MenuButton>("CustomGameTooltips");
            button.enm = BtnLineAction.CustomGameTooltips;
            button.bt = button.gameObject.AddComponent<Button>();
            // A reference to the shared option object. The value set here is the one saved by the
            // click and overwritten by the load.
            LevelableOption tooltips = IFSCL.Save.SavedSettingsOptions.customGameTooltipsEnabled;
            try
            {
                tooltips.currentValue = 1;
                // A right click on the option at 1 turns it to 0.
                MenuButtonAction.Call(button, BtnLineStatus.RightClick, MenuBaseModes.options);
                Assert.Equal(0, tooltips.currentValue);

                // Set back to 1, so a 0 after loading can only come from the settings file.
                tooltips.currentValue = 1;
                IFSCL.Save.SaveGameManager.LoadSettingsAndProfile();
                Assert.Equal(0, tooltips.currentValue);
            }
            finally
            {
                // Always put back to 1, so later tests start with the tooltips on.
                tooltips.currentValue = 1;
            }
        }
    }

    // The story mode's button (MenuBaseMain.OnStoryModeClick), its chapter list (LayoutStoryGame, UI/ButtonChapter)
    // and a chapter launched from it after its confirmation (ButtonChapter.LoadCh through the loading screen); the
    // story saves listed (UI/LayoutGamesaves.Fill).
    public class StoryModeMenuTests : IDisposable
    {
        /// <summary>
        /// Chapter progress and game mode are global. The test changes both, and Dispose puts them
        /// back along with the current chapter.
        /// </summary>
        readonly Action restoreStatics = MenuTestsKit.KeepStatics();
        readonly string completedBefore = IFSCL.Save.SavedProfileOptions.completedChList;
        readonly GameMode modeBefore = VarG.gameMode;

        public StoryModeMenuTests()
        {
            EngineLoop.Reset();
            MenuTestsKit.Sound();
            MenuTestsKit.Popups();
            MenuTestsKit.SystemCanvas();
            // Colors and chapter configs are preloaded for every test, before any chapter button
            // is filled or ChapterConfig.Get is called.
            IFSCL.ColorParameterList.PRE_LOAD();
            ChapterConfig.PRE_LOAD();
        }

        public void Dispose()
        {
            restoreStatics();
            IFSCL.Save.SavedProfileOptions.completedChList = completedBefore;
            VarG.gameMode = modeBefore;
            ChapterManager.currentChapter = null;
            EngineLoop.Reset();
        }

        // A chapter button as the chapter list holds it: every picture, text and block of its look.
        internal static ButtonChapter ChapterButton(int slot, Transform list)
        {
            // Make fills every public object and component field of the button. blocAdd is a
            // GameObject field and gets its Image by hand.
            var button = MenuTestsKit.Make<ButtonChapter>("ButtonChapter" + slot, list);
            button.blocAdd.AddComponent<Image>();
            return button;
        }

        [Fact]
        public void TheStoryModeListsTheChaptersAndLaunchesTheChosenOne()
        {
            // Chapters 0 and 1 count as completed. Below, chapter 1 shows as completed, 0 and 2
            // are unlocked, 2 is not completed, and 3 stays locked.
            IFSCL.Save.SavedProfileOptions.completedChList = "0,1";
            var menuObject = new GameObject("MenuBaseMain");
            // The menu object is never activated, so its own startup never runs. Only
            // OnStoryModeClick is called on it directly.
            menuObject.SetActive(false);
            var menu = menuObject.AddComponent<MenuBaseMain>();
            menu.storyButton = new GameObject("StoryButton");
            menu.storyModeOptions = new GameObject("StoryModeOptions");
            menu.storyNewBtn = new GameObject("New");
            menu.storyContinueBtn = new GameObject("Continue");
            var layout = new GameObject("LayoutStoryGame").AddComponent<LayoutStoryGame>();
            layout.layoutTabs = new GameObject("Tabs");
            layout.layoutChapterButtons = new GameObject("ChapterButtons");
            ButtonChapter[] buttons = Enumerable.Range(0, 4).Select(i => ChapterButton(i, layout.layoutChapterButtons.transform)).ToArray();

            // With completed chapters stored, the story button hides and Continue shows, while New
            // stays hidden.
            menu.OnStoryModeClick();
            Assert.False(menu.storyButton.activeSelf);
            Assert.False(menu.storyNewBtn.activeSelf);
            Assert.True(menu.storyContinueBtn.activeSelf);

            // Init comes before the list update, and the chapter buttons are already children of
            // layoutChapterButtons.
            layout.Init();
            layout.UpdateButtonChapterList(MenuBaseModes.storyMain);
            Assert.True(buttons[1].completed);
            Assert.False(buttons[0].locked); // the prologue, unlocked by chapter 1
            Assert.False(buttons[2].locked);
            Assert.False(buttons[2].completed);
            Assert.Contains(ChapterConfig.Get(2).GetTranslatedName(), buttons[2].chapterInfoTXT.text);
            Assert.True(buttons[3].locked);

            // Clicking an unlocked chapter asks for confirmation in the yes/no popup. Only Confirm
            // launches it.
            buttons[2].OnClick();
            Popup confirm = PopupManager.instance.popupYesNo;
            Assert.Equal(TypePopup.simpleYesNo, confirm.typePopup);
            confirm.Confirm();
            // Confirming sets the chapter and the story mode and starts the menu-to-game
            // transition. The loading screen shows the chapter number as two digits followed by a
            // dot.
            Assert.Same(ChapterConfig.Get(2), ChapterManager.currentChapter);
            Assert.Equal(GameMode.Story, VarG.gameMode);
            Assert.True(LoadingScreen.IsActive());
            Assert.Equal(TransitionType.menuToGame, LoadingScreen.lastTransitionType);
            Assert.Equal("02.", SystemWorldCanvas.instance._loadingScreen.chapterNumTXT.text);
            // The boot fade completes the transition, which loads the game scene.
            Assert.True(EngineLoop.RunUntil(() => SceneManager.GetActiveScene().name == "GameScene", 200));
        }

        // The story saves listed on the load page (UI/LayoutGamesaves.Fill): an empty slot, a save read from its
        // saveInfo file, and a slot whose folder lost that file.
        [Fact]
        public void TheLoadPageListsTheStorySavesFromTheirFolders()
        {
            string[] filesBefore = Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories);
            // Folders for slots 1 and 2. Only slot 1 gets a saveInfo file, slot 2's folder stays
            // without one, and slot 0 has no folder at all.
            string folder1 = IFSCL.Save.SaveFolderUtilities.GetSavedGameFolder(true, false, 1, true);
            string folder2 = IFSCL.Save.SaveFolderUtilities.GetSavedGameFolder(true, false, 2, true);
            try
            {
                // The current chapter is set before the info is built. Slot 1 then shows chapter
                // 2.
                ChapterManager.currentChapter = ChapterConfig.Get(2);
                // 3725 seconds is 1 h 2 min 5 s, shown below as "01:02:05".
                var info = new IFSCL.Save.GameInfoData(true) { totalGameTimeSeconds = 3725 };
                File.WriteAllText(Path.Combine(folder1, "saveInfo.json"), IFSCL.Save.StringSerializationAPI.Serialize(typeof(IFSCL.Save.GameInfoData), info));
                var go = new GameObject("LayoutGamesaves");
                // The layout stays inactive while its three slots are added under it. It is
                // activated before Fill.
                go.SetActive(false);
                var layout = go.AddComponent<LayoutGamesaves>();
                ButtonSaveLoad[] slots = Enumerable.Range(0, 3).Select(i =>
                {
                    var slot = MenuTestsKit.Make<ButtonSaveLoad>("Slot" + i, go.transform);
                    slot.gameObject.AddComponent<Image>();
                    slot.isSaveSlot = true;
                    return slot;
                }).ToArray();
                go.SetActive(true);

                // Slot 0 comes out empty. Slot 1 shows its chapter name and time. Slot 2 still
                // counts as a save, with a time of "00:10:00".
                layout.Fill(SaveType.story);
                Assert.True(slots[0].isEmpty);
                Assert.False(slots[1].isEmpty);
                Assert.Equal(2, slots[1].chapterNum);
                Assert.EndsWith(ChapterConfig.Get(2).GetTranslatedName(), slots[1].storyInfoTXT.text);
                Assert.EndsWith("01:02:05", slots[1].totalGameTimeTXT.text);
                Assert.False(slots[2].isEmpty);
                Assert.EndsWith("00:10:00", slots[2].totalGameTimeTXT.text);
            }
            finally
            {
                // New files are removed first. Both slot folders are then deleted with their
                // contents, including the saveInfo file written here.
                foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories).Except(filesBefore).Where(f => f != Application.consoleLogPath))
                {
                    File.Delete(file);
                }
                Directory.Delete(folder1, true);
                Directory.Delete(folder2, true);
            }
        }

        // A story save played for more than a day shows its whole hours on the load page.
        [Fact]
        public void TheLoadPageShowsAPlayTimeOfMoreThanADayInWholeHours()
        {
            string[] filesBefore = Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories);
            string folder = IFSCL.Save.SaveFolderUtilities.GetSavedGameFolder(true, false, 0, true);
            try
            {
                ChapterManager.currentChapter = ChapterConfig.Get(2);
                // 25 × 3600 + 125 = 90125 seconds, which is 25 h 2 min 5 s. The hours are not
                // folded into days, so the text ends in "25:02:05".
                var info = new IFSCL.Save.GameInfoData(true) { totalGameTimeSeconds = 25 * 3600 + 125 };
                File.WriteAllText(Path.Combine(folder, "saveInfo.json"), IFSCL.Save.StringSerializationAPI.Serialize(typeof(IFSCL.Save.GameInfoData), info));
                var go = new GameObject("LayoutGamesaves");
                go.SetActive(false);
                var layout = go.AddComponent<LayoutGamesaves>();
                var slot = MenuTestsKit.Make<ButtonSaveLoad>("Slot0", go.transform);
                slot.gameObject.AddComponent<Image>();
                slot.isSaveSlot = true;
                go.SetActive(true);

                layout.Fill(SaveType.story);
                Assert.EndsWith("25:02:05", slot.totalGameTimeTXT.text);
            }
            finally
            {
                foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories).Except(filesBefore).Where(f => f != Application.consoleLogPath))
                {
                    File.Delete(file);
                }
                Directory.Delete(folder, true);
            }
        }
    }

    // The pause menu opened by Escape in the game (GameSceneInputs.OnKeyEscape, UI/MenuBasePause) with the game's
    // time frozen, and closed by Escape again with the time freed.
    public class PauseMenuTests : IDisposable
    {
        readonly Action restoreStatics = MenuTestsKit.KeepStatics();

        public PauseMenuTests()
        {
            EngineLoop.Reset();
            // Time and pause start free, as they are in a running game, so the checks below see
            // the change the pause makes.
            Time.timeScale = 1f;
            VarG.modePause = false;
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // a fresh run's state: no programs loaded yet
            EngineLoop.SceneBuilder = name => true;
            // Only the before-scene-load hooks run here, then GameScene becomes the active scene.
            EngineLoop.RunInitializeHooks(typeof(DebugLogList).Assembly, RuntimeInitializeLoadType.BeforeSceneLoad);
            EngineLoop.LoadSceneNow("GameScene");
            MenuTestsKit.Sound();
            MenuTestsKit.Popups();
            MenuTestsKit.SystemCanvas();
            IFSCL.ColorParameterList.PRE_LOAD();
        }

        public void Dispose()
        {
            restoreStatics();
            StoryConstantList.listeLoaded = null;
            EngineLoop.SceneBuilder = null;
            VarG.modePause = false;
            Time.timeScale = 1f;
            BaseGameScene.Instance = null;
            EngineLoop.Reset();
        }

        // An object of the game scene with an object or component for each field that names one (as the scene file gives them).
        internal static T Make<T>(string name, bool activate = true, params Type[] alongside) where T : Component
        {
            // Unlike MenuTestsKit.Make, the object stays inactive while the alongside components,
            // T and its filled fields are added. It is activated only when asked to be. Callers
            // pass false to set more fields first.
            var go = new GameObject(name);
            go.SetActive(false);
            foreach (Type type in alongside)
            {
                go.AddComponent(type);
            }
            T component = go.AddComponent<T>();
            Fill(component, 2);
            if (activate)
            {
                go.SetActive(true);
            }
            return component;
        }

        static void Fill(Component component, int depth)
        {
            // Walks the public and [SerializeField] instance fields, and skips any field that
            // already holds a live object. The == null check on an engine Object also treats
            // destroyed objects as empty, so those are refilled.
            foreach (var field in component.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
            {
                if (!field.IsPublic && !Attribute.IsDefined(field, typeof(SerializeField)))
                {
                    continue;
                }
                if (field.GetValue(component) is UnityEngine.Object existing && existing != null)
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    var child = new GameObject(field.Name);
                    child.transform.SetParent(component.transform);
                    field.SetValue(component, child);
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.FieldType != typeof(Transform))
                {
                    // Overlays, notifiers and screens wait hidden until the game shows them.
                    var child = new GameObject(field.Name);
                    child.SetActive(false);
                    child.transform.SetParent(component.transform);
                    var added = child.AddComponent(field.FieldType);
                    field.SetValue(component, added);
                    // Only MonoBehaviour components are filled further, and depth bounds the walk.
                    // Make passes 2, so T, each component it receives and each component those
                    // receive have their fields filled. A component added on the third level keeps
                    // its own fields empty.
                    if (depth > 0 && added is MonoBehaviour)
                    {
                        Fill(added, depth - 1);
                    }
                }
            }
        }

        [Fact]
        public void EscapeOpensThePauseMenuWithTimeFrozenAndClosesItWithTimeFreed()
        {
            // The game scene object is never activated. It only serves as BaseGameScene.Instance.
            var scene = Make<GameScene>("GameScene", false);
            BaseGameScene.Instance = scene;
            Make<GameSceneTime>("GameSceneTime");
            Make<FenlerenCore>("FenlerenCore");
            new GameObject("SfxAtmosphere", typeof(AudioSource)).AddComponent<SfxAtmosphere>();
            Make<IFSCL.UI.RealWorldCanvas>("RealWorldCanvas", true, typeof(GraphicRaycaster), typeof(CanvasGroup));
            var player = Make<IFSCL.RealWorld.RealPlayerParametersV2>("Player", false, typeof(Rigidbody));
            // The player's collider is switched off before the player is activated.
            player.gameObject.AddComponent<CapsuleCollider>().enabled = false;
            player.gameObject.SetActive(true);
            GameSceneData.instance = Resources.Load<GameSceneData>("GameSceneData_DB");
            StoryConstantList.listeLoaded = null;
            var pause = Make<MenuBasePause>("PauseMenu", false);
            // The agenda footer gets a MenuButton before the pause menu is activated and starts
            // up.
            pause.agendaFooterBtn.AddComponent<MenuButton>();
            pause.gameObject.SetActive(true);
            EngineLoop.Run(2);

            // Escape in the game pauses, sets the time scale to 0 and shows the pause menu. Escape
            // on the menu undoes all three.
            GameSceneInputs.OnKeyEscape();
            Assert.True(VarG.modePause);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(MenuBasePause.IsDisplayed());

            pause.OnEscapeKey();
            Assert.False(VarG.modePause);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(MenuBasePause.IsDisplayed());
        }

        // Leaving the pause in a scene that holds no game scene frees the time too.
        [Fact]
        public void ThePauseLeftInASceneWithoutAGameSceneFreesTheTime()
        {
            // No GameScene object is made or assigned here. Every other object matches the test
            // above.
            Make<GameSceneTime>("GameSceneTime");
            Make<FenlerenCore>("FenlerenCore");
            new GameObject("SfxAtmosphere", typeof(AudioSource)).AddComponent<SfxAtmosphere>();
            Make<IFSCL.UI.RealWorldCanvas>("RealWorldCanvas", true, typeof(GraphicRaycaster), typeof(CanvasGroup));
            var player = Make<IFSCL.RealWorld.RealPlayerParametersV2>("Player", false, typeof(Rigidbody));
            player.gameObject.AddComponent<CapsuleCollider>().enabled = false;
            player.gameObject.SetActive(true);
            GameSceneData.instance = Resources.Load<GameSceneData>("GameSceneData_DB");
            StoryConstantList.listeLoaded = null;
            var pause = Make<MenuBasePause>("PauseMenu", false);
            pause.agendaFooterBtn.AddComponent<MenuButton>();
            pause.gameObject.SetActive(true);
            EngineLoop.Run(2);

            GameSceneInputs.OnKeyEscape();
            Assert.True(VarG.modePause);

            // Even without a game scene, leaving the pause frees the time scale.
            pause.OnEscapeKey();
            Assert.False(VarG.modePause);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    // The RTS camera of the maps (001-RTSCam/RtsCamera) moved and turned by its keys (the package's RtsCameraKeys beside it).
    public class RtsCameraMenuTests : IDisposable
    {
        // The game scene's consoles and programs, loaded (their windows made) as the game loads them: the camera waits for that.
        public RtsCameraMenuTests()
        {
            EngineLoop.Reset();
            GameSceneObjects.SceneData();
            GameSceneObjects.ConsolesWithPrograms(PupitreType.supercalculateur);
        }

        public void Dispose()
        {
            ProgramsF.allPrgLoaded = ProgramsBridge.allPrgLoaded = false; // the programs' load state that CreateAll sets, as a restart resets it
            // The consoles and programs loaded by the constructor are cleared the same way a
            // restart clears them.
            IFSCL.RealWorld.Pupitre.ClearLikeDomainReload();
            ProgramsF.RazAllPrg_FromRestart();
            GameSceneData.instance = null;
            StoryConstantList.listeLoaded = null;
            EngineLoop.Reset();
        }

        [Fact]
        public void HeldKeysMoveTheLookAtPointAndTurnTheCamera()
        {
            var stageObject = new GameObject("AbstractWorldStage");
            // The stage is wired while inactive, so it starts up with its maze arrow set.
            stageObject.SetActive(false);
            stageObject.AddComponent<IFSCL.VirtualWorld.AbstractWorldStage>().vmapMazeArrow = new GameObject("VmapMazeArrow");
            stageObject.SetActive(true);
            var go = new GameObject("RTCam_GMap");
            go.SetActive(false);
            go.AddComponent<Camera>();
            var cam = go.AddComponent<RTSCam.RtsCamera>();
            cam.camType = RtsCameraType.GMap;
            // The bounds span ±1000 on x and z and 0 to 350 in height. The starting distance of 60
            // lies within 10 to 300, and the tilt of 45 lies within 10 to 80.
            cam.MinBounds = new Vector3(-1000, 0, -1000);
            cam.MaxBounds = new Vector3(1000, 350, 1000);
            cam.Distance = 60f;
            cam.MinDistance = 10f;
            cam.MaxDistance = 300f;
            cam.Tilt = 45f;
            cam.MinTilt = 10f;
            cam.MaxTilt = 80f;
            go.SetActive(true);
            // Two frames let the camera start before its look-at point is read.
            EngineLoop.Run(2);
            Vector3 start = cam.LookAt;

            // Holding W for 30 frames must move the look-at point more than 5 units along +z, with
            // x unchanged to 3 decimals.
            Input.PressKey(KeyCode.W);
            EngineLoop.Run(30);
            Input.ReleaseKey(KeyCode.W);
            EngineLoop.Frame();
            Assert.True(cam.LookAt.z > start.z + 5f);
            Assert.Equal(start.x, cam.LookAt.x, 3);
            Vector3 moved = cam.LookAt;
            // After release, 10 more frames must leave the point exactly where it was, so the move
            // stops with the key.
            EngineLoop.Run(10);
            Assert.Equal(moved, cam.LookAt);

            // Holding E turns the camera past the 45 it is compared against. Holding W again then
            // moves the point more than 3 units along +x, so forward follows the camera's heading.
            Input.PressKey(KeyCode.E);
            EngineLoop.Run(30);
            Input.ReleaseKey(KeyCode.E);
            Assert.True(cam.Rotation > 45f);
            Input.PressKey(KeyCode.W);
            EngineLoop.Run(30);
            Input.ReleaseKey(KeyCode.W);
            Assert.True(cam.LookAt.x > moved.x + 3f);
        }
    }
}
