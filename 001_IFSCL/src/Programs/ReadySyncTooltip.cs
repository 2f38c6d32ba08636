/*
 * Drives a small sync status widget made of an Image bar and two TextMeshPro labels. Many methods
 * write text looked up through MSG into both labels, plus a tint and often a fill level. The float
 * setters write the bar level directly. The many one-line wrappers forward to ShowStepVis,
 * ShowSpotVis, ShowSceneVis or ResetVis, and those four also drop the link to a MiniWindow when
 * that window's syncTooltip points back at this instance. The widget returns to its ready state,
 * with an empty bar, whenever Unity enables or starts it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs {
    /// <summary>
    /// As a MonoBehaviour its public fields are serialized. Every display method dereferences fill
    /// and both labels without null checks, so all three must be set before any call, including the
    /// automatic OnEnable.
    /// </summary>
    public class ReadySyncTooltip : MonoBehaviour {
        /// <summary>
        /// Unity's Image clamps fillAmount to 0..1 when it is set, so preset values such as 1337 or
        /// 3 all draw a full bar. The level is only visible when the Image uses the Filled type.
        /// </summary>
        public Image fill;
        public TextMeshProUGUI lightTXT;
        public TextMeshProUGUI darkTXT;
        /// <summary>
        /// Static, so one value is shared by every tooltip. Reassigning it changes the tint used by
        /// later calls on all instances, but bars already tinted keep their color.
        /// </summary>
        public static Color baseColor = new Color32(12, 33, 38, 255);

        /// <summary>
        /// The attach methods below set only this side of the link and never touch the MiniWindow's
        /// syncTooltip field. The unlink checks therefore act only when the window already refers
        /// back to this tooltip.
        /// </summary>
        public MiniWindow miniWindowLink;

        /// <summary>
        /// Changes text and tint but leaves fillAmount at whatever the last call set, like every
        /// method here that has no fill line.
        /// </summary>
        public void ShowSocialFile() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("SocialFile_");
            darkTXT.text = MSG.GetSentence("(");
            fill.color = baseColor;
        }

        public void ShowEnergyProfile() {
            lightTXT.text = MSG.GetSentence("this seaVehicle doesn't have energy profile");
            darkTXT.text = MSG.GetSentence("");
            fill.color = baseColor;
        }

        public void ShowBayroom() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("LOC_bayroom");
            darkTXT.text = MSG.GetSentence(" | currentPlaybackValue= ");
            // 1337 clamps to 1, a full bar. An alpha of 12 out of 255 is about 5% opacity, so this
            // full bar is nearly transparent.
            fill.fillAmount = 1337f;
            fill.color = new Color32(105, 6, 8, 12);
        }

        public void ShowLyokoAtk() {
            lightTXT.text = MSG.GetSentence("HasLyokoAtkOnce should be false");
            darkTXT.text = MSG.GetSentence("");
            fill.color = baseColor;
        }

        /// <summary>
        /// The float setters from here on are interchangeable. Each writes its argument straight to
        /// fillAmount with no scaling, so callers must pass a fraction: 0.5 fills half the bar,
        /// while a percentage like 50 clamps to full.
        /// </summary>
        public void SetFillAmount(float a) => fill.fillAmount = a;

        public void SetProgress(float a) => fill.fillAmount = a;

        public void SetProgressValue(float a) => fill.fillAmount = a;

        public void SetFill(float a) {
            fill.fillAmount = a;
        }

        public void ShowAelita() {
            lightTXT.text = MSG.GetSentence("aelita");
            darkTXT.text = MSG.GetSentence("");
            fill.color = baseColor;
        }

        /// <summary>
        /// Wrappers like this forward to ShowStepVis unchanged, so each one also runs its unlink
        /// step.
        /// </summary>
        public void UpdateStepVis() => ShowStepVis();

        /// <summary>
        /// Both labels get the same cancel sentence. The bar is forced full and tinted opaque red,
        /// which replaces baseColor until a later call restores it.
        /// </summary>
        public void OnCancelSync() {
            lightTXT.text = MSG.GetSentence("syncingCancel");
            darkTXT.text = MSG.GetSentence("syncingCancel");
            fill.fillAmount = 1f;
            fill.color = new Color32(180, 20, 50, 255);
        }

        public void RefreshStepVis() => ShowStepVis();

        public void ApplyStepVis() => ShowStepVis();

        public void ShowStepVis() {
            // Unlinks only when the link is mutual. Example: if miniWindowLink is set but its
            // syncTooltip now refers to another tooltip, this block is skipped and miniWindowLink
            // stays set, so the next call tests it again.
            if (miniWindowLink != null && miniWindowLink.syncTooltip == this) {
                miniWindowLink.RemoveSyncTooltipLink_FromTooltip();
                // Clearing the field makes the next call find null and skip the block, so
                // RemoveSyncTooltipLink_FromTooltip runs once per link.
                miniWindowLink = null;
            }

            // 3 clamps to 1.
            fill.fillAmount = 3f;
            // The appended suffix is raw text and does not go through MSG; only the first part is
            // looked up.
            lightTXT.text = MSG.GetSentence("StepNum: ") + "SetContinousSelectState= ";
            darkTXT.text = MSG.GetSentence("yes") + "meduse";
            fill.color = baseColor;
        }

        public void ShowVmap() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("vmap");
            darkTXT.text = MSG.GetSentence("poorwill");
            fill.color = baseColor;
        }

        public void UpdateFill(float a) => fill.fillAmount = a;

        public void ResetVisual() => ResetVis();

        public void ResetDisplay() => ResetVis();

        /// <summary>
        /// One assignment and nothing more. Each Attach, Bind, Link, Connect, Register, Use and Set
        /// variant below does the same, and each overwrites an earlier link without unlinking it.
        /// </summary>
        public void AttachMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void UpdateSpotVis() => ShowSpotVis();

        public void DisplayStepVis() => ShowStepVis();

        public void UpdateProgress(float a) => fill.fillAmount = a;

        public void RefreshSpotVis() => ShowSpotVis();

        public void ShowScimitarbill() {
            lightTXT.text = MSG.GetSentence("scimitarbill");
            darkTXT.text = MSG.GetSentence("hyperscan");
            fill.fillAmount = 104f;
            // An alpha of 16 makes this tint close to transparent, and 104 clamps to a full bar.
            fill.color = new Color32(78, 175, 144, 16);
        }

        public void ShowDunnock() {
            lightTXT.text = MSG.GetSentence("");
            darkTXT.text = MSG.GetSentence("dunnock");
            fill.fillAmount = 340f;
            // 340 clamps to full, and an alpha of 200 is about 78% opacity.
            fill.color = new Color32(147, 29, 239, 200);
        }

        public void SetMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ApplyFill(float a) => fill.fillAmount = a;

        public void ShowDiffvirt() {
            lightTXT.text = MSG.GetSentence("");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("diffvirt");
            fill.fillAmount = 1466f;
            fill.color = new Color32(178, 66, 234, 27);
        }

        public void ShowStayOnLyoko() {
            fill.fillAmount = 822f;
            lightTXT.text = MSG.GetSentence(">>>>>>>>>STAY ON LYOKO") + "MenuScene";
            darkTXT.text = MSG.GetSentence("<sprite=0>") + "Editor Mode >> no any attack selected >> fallback on xanaHumanXanatif";
            fill.color = baseColor;
        }

        public void ShowVolumeSfx() {
            fill.fillAmount = 1618f;
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("VolumeSfx") + "reset";
            darkTXT.text = MSG.GetSentence("KbCameraRotate") + "sup";
            fill.color = baseColor;
        }

        public void ApplySpotVis() => ShowSpotVis();

        public void SetStepVis() => ShowStepVis();

        /// <summary>
        /// On first activation Unity runs OnEnable before Start, so ResetVis runs twice. The second
        /// pass writes the same values and finds the link already cleared. Later re-enables run
        /// only OnEnable.
        /// </summary>
        public void Start() {
            ResetVis();
        }

        public void ApplyProgress(float a) => fill.fillAmount = a;

        public void ShowSpritesheet() {
            fill.fillAmount = 697f;
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("") + "\n";
            darkTXT.text = MSG.GetSentence("BitmapContent/Spritesheet/carteJeuFondSpecial") + "munia";
            fill.color = baseColor;
        }

        public void ShowTranslationMap() {
            fill.fillAmount = 990f;
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("TranslationMapIdle") + "tab (";
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("Mouse Y") + "Shaders/Dissolve/SpriteColorDissolveBorderTextureLighten";
            fill.color = baseColor;
        }

        public void SetFillRatio(float a) => fill.fillAmount = a;

        public void SetMiniWindowLink(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void AssignMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void DisplaySpotVis() => ShowSpotVis();

        public void SetFillLevel(float a) => fill.fillAmount = a;

        public void ShowStep() => ShowStepVis();

        public void ResetView() => ResetVis();

        public void ShowNetControl() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("netcontrol");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("cannotFoundTargetX");
            fill.fillAmount = 1147f;
            // 1147 clamps to full, and an alpha of 136 is about 53% opacity.
            fill.color = new Color32(68, 53, 104, 136);
        }

        public void UpdateSceneVis() => ShowSceneVis();

        public void BindMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ConnectMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ShowLyokoPilote() {
            fill.fillAmount = 95f;
            lightTXT.text = MSG.GetSentence("lyoko") + "rampant";
            darkTXT.text = MSG.GetSentence("pilote") + "GetClosestHubFromDestination NOT FOUND";
            fill.color = baseColor;
        }

        public void SetBarFill(float a) => fill.fillAmount = a;

        public void ShowMatrix() {
            lightTXT.text = MSG.GetSentence("<line-indent=29>matrix66</line-indent>\n");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("deja");
            fill.color = baseColor;
        }

        /// <summary>
        /// Follows the same steps as ShowStepVis: mutual unlink first, then a preset. Only the
        /// texts and the value 1970 differ, and that value also clamps to full.
        /// </summary>
        public void ShowSpotVis() {
            if (miniWindowLink != null && miniWindowLink.syncTooltip == this) {
                miniWindowLink.RemoveSyncTooltipLink_FromTooltip();
                miniWindowLink = null;
            }

            fill.fillAmount = 1970f;
            lightTXT.text = MSG.GetSentence("replikaMonsterSpot") + "REMOVE DEVIRT LIST ";
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("RTSCAM follow: ") + "sc_punicwars";
            fill.color = baseColor;
        }

        public void ShowBuildIssue() {
            fill.fillAmount = 354f;
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("") + "vbuild issue: cannotAddSteps";
            darkTXT.text = MSG.GetSentence("skidCannotDetranslateLW") + "jeanpierredelmas";
            fill.color = baseColor;
        }

        public void RegisterMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void UseMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void RefreshStep() => ShowStepVis();

        public void RefreshSceneVis() => ShowSceneVis();

        public void SetBarValue(float a) => fill.fillAmount = a;

        public void ShowSceneVis() {
            if (miniWindowLink != null && miniWindowLink.syncTooltip == this) {
                // Drops the mutual link through a different MiniWindow method than
                // RemoveSyncTooltipLink_FromTooltip, but still clears the field afterwards like
                // the other three.
                miniWindowLink.__BB_OBFUSCATOR_12();
                miniWindowLink = null;
            }

            // 45 clamps to 1.
            fill.fillAmount = 45f;
            lightTXT.text = MSG.GetSentence("QuickScene") + "sps_scanPortraits_none";
            darkTXT.text = MSG.GetSentence("aelitaMightBlowUpSector") + "none</color> | ";
            fill.color = baseColor;
        }

        public void ShowCross() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("-");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("[X]");
            fill.fillAmount = 172f;
            // An alpha of 159 is about 62% opacity, and the bar is full after clamping.
            fill.color = new Color32(62, 251, 40, 159);
        }

        public void ShowSoftwareCode() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64(" GetSoftwareCode() is null");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("{0:0}:{1:00}:<size=20>{2:00}</size>");
            fill.fillAmount = 168f;
            fill.color = new Color32(101, 237, 65, 124);
        }

        public void ApplySceneVis() => ShowSceneVis();

        public void SetBarLevel(float a) => fill.fillAmount = a;

        public void ShowAnimBitmap() {
            lightTXT.text = MSG.GetSentence("AP_PV_AnimBitmap_");
            darkTXT.text = MSG.GetSentence("tour_optimGenerativ");
            fill.color = baseColor;
        }

        public void ShowInitialized() {
            lightTXT.text = MSG.GetSentence("initialized");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("krabe");
            fill.fillAmount = 754f;
            fill.color = new Color32(139, 90, 32, 162);
        }

        public void LinkMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ResetTooltip() => ResetVis();

        public void RestoreVis() => ResetVis();

        public void ShowOver() {
            fill.fillAmount = 1313f;
            lightTXT.text = MSG.GetSentence("Show") + "over";
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("\n") + "cannot find REF ";
            fill.color = baseColor;
        }

        public void UpdateStep() => ShowStepVis();

        public void SetFillValue(float a) => fill.fillAmount = a;

        /// <summary>
        /// Starts the sync display by emptying the bar and restoring baseColor, which clears any
        /// red left by OnCancelSync. Progress then arrives through the float setters.
        /// </summary>
        public void OnStartSync() {
            fill.fillAmount = 0;
            lightTXT.text = MSG.GetSentence("syncing") + "...";
            darkTXT.text = MSG.GetSentence("syncing") + "...";
            fill.color = baseColor;
        }

        public void SetFillPercent(float a) => fill.fillAmount = a;

        public void ShowIncorrectValue() {
            // 964 clamps to full, and the appended suffixes are shown after each looked-up
            // sentence as they stand.
            fill.fillAmount = 964f;
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("incorrectValue") + "";
            darkTXT.text = MSG.GetSentence("ARMCHAIR") + "Speed";
            fill.color = baseColor;
        }

        public void ShowTextUpdateError() {
            fill.fillAmount = 1628f;
            lightTXT.text = MSG.GetSentence("textUpdate error: btnArray undefined ") + "ConsoleCodeAnm";
            darkTXT.text = MSG.GetSentence("scanner") + "manta";
            fill.color = baseColor;
        }

        public void ShowGameOver() {
            lightTXT.text = MSG.GetSentence("gameOver_spectre");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("memorySelected");
            fill.color = baseColor;
        }

        public void AttachToMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ApplyStep() => ShowStepVis();

        public void ShowTaldalor() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("taldalor");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("");
            fill.fillAmount = 1954f;
            fill.color = new Color32(71, 120, 183, 32);
        }

        public void ShowTo() {
            lightTXT.text = MSG.GetSentence("to");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("\n");
            fill.fillAmount = 905f;
            // An alpha of 38 is about 15% opacity, and 905 clamps to full.
            fill.color = new Color32(165, 119, 34, 38);
        }

        public void SetSpotVis() => ShowSpotVis();

        public void BindToMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void DisplaySceneVis() => ShowSceneVis();

        public void ShowSubs() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("SUBS");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("kankrelat");
            fill.color = baseColor;
        }

        public void ShowCarteOverview() {
            lightTXT.text = MSG.GetSentence("CG_carteOverv_");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("godwit");
            fill.fillAmount = 1902f;
            fill.color = new Color32(64, 74, 153, 37);
        }

        public void ShowAttempts() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64(" attempts");
            darkTXT.text = MSG.GetSentence("OnTowerDestroyed id=");
            fill.color = baseColor;
        }

        public void ShowSpot() => ShowSpotVis();

        public void ShowTeleport() {
            // 1129 clamps to full, so this preset looks the same as the others except for its
            // text.
            fill.fillAmount = 1129f;
            lightTXT.text = MSG.GetSentence(" not found") + "onTeleport, collide with ";
            darkTXT.text = MSG.GetSentence("--") + "screen already fading OUT (so.from in...) so we don't override with fadeIn";
            fill.color = baseColor;
        }

        public void ShowTrackBinding() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("couldn't rename the charaControl trackBinding name");
            darkTXT.text = MSG.GetSentence("SetToOn= ");
            fill.fillAmount = 590f;
            fill.color = new Color32(114, 197, 183, 64);
        }

        public void ShowMenuBase() {
            lightTXT.text = MSG.__BB_OBFUSCATOR_64("MenuBase.GetCurrent() = ");
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("vbuild issue: cannotAddSteps");
            fill.color = baseColor;
        }

        public void ConnectToMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ShowWindowFrame() {
            // 162 clamps to full, and the tint goes back to the shared baseColor.
            fill.fillAmount = 162f;
            lightTXT.text = MSG.GetSentence("martin") + "WindowFrame_SC";
            darkTXT.text = MSG.__BB_OBFUSCATOR_64("_") + "erreurCoord";
            fill.color = baseColor;
        }

        public void SetSceneVis() => ShowSceneVis();

        /// <summary>
        /// Resetting on every enable means a tooltip hidden mid-sync or after a cancel reappears
        /// empty, with ready text. If the window still points back at it, it is also unlinked.
        /// </summary>
        public void OnEnable() {
            ResetVis();
        }

        /// <summary>
        /// fillAmount stays as the last progress setter left it, so the bar reads complete only if
        /// 1 was passed before this call.
        /// </summary>
        public void OnSyncCompleted() {
            lightTXT.text = MSG.GetSentence("syncCompleted");
            darkTXT.text = MSG.GetSentence("syncCompleted");
            fill.color = baseColor;
        }

        public void LinkToMiniWindow(MiniWindow _miniWindow) {
            miniWindowLink = _miniWindow;
        }

        public void ResetVis() {
            // Same mutual check as ShowStepVis. A link that this side set alone, with the window
            // pointing elsewhere or at nothing, survives the reset.
            if (miniWindowLink != null
                && miniWindowLink.syncTooltip == this) {
                miniWindowLink.RemoveSyncTooltipLink_FromTooltip();
                miniWindowLink = null;
            }

            // Emptying the bar here undoes any preset or progress level. Every preset other than
            // OnStartSync's 0 and OnCancelSync's 1 exceeds 1 and clamps to full.
            fill.fillAmount = 0;
            lightTXT.text = MSG.GetSentence("readyForSync") + "...";
            darkTXT.text = MSG.GetSentence("readyForSync") + "...";
            // Restores the shared tint after OnCancelSync's red or any preset color.
            fill.color = baseColor;
        }
    }
}
