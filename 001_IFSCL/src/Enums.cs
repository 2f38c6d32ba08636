/*
 * Declares the small enums shared across the game, grouped into namespaces by the area that uses
 * them. Most put none or NONE first, so an unset field, which defaults to 0, reads as that member.
 * Members without explicit values count on from the one before, so inserting a member in the
 * middle shifts every later value, while appending at the end keeps them.
 */
namespace IFSCL
{
    /// <summary>
    /// NONE to MoonLight are pinned at 0 to 3; the rest follow on, so Dawn is 4, Dusk 5, Morning 6,
    /// Evening 7 and King 8.
    /// </summary>
    public enum SkyType
    {
        NONE = 0,
        Day = 1,
        Night = 2,
        MoonLight = 3, Dawn, Dusk,
        // Names the RealWorld files use, written from their callers (helper real).
        Morning, Evening, King
    }

    public enum KernelState { none, updating, completingUpdate }

    public enum EmoteType {
        none, brilliant, surprised, exclam, interrogate, interrogateMirror, angry, nervous, love, angryMirror, laughMirror, laugh
    }

    public enum DataDictionaryLabel { none, phonePortraits, cardPortraits, miniCardsVmap, cutscenePortraits, cutsceneOutlinePortraits, tlsSidePortraits, tchatPortraits, dnaPortraits}

    public enum LocationTag { none, behindCounter }

    public enum RestartResponse { none, desactiver }

    public enum RemoteFeatureType { NONE, RESTRICTED, FULL }

    /// <summary>
    /// none is 0 and each later member counts up by one in listed order, so sc is 12.
    /// </summary>
    public enum PhoneBase
    {
        none,
        jeremie,
        ishi,
        aelita,
        william,
        odd,
        yumi,
        sissi,
        herve,
        ulrich,
        jim,
        nicolas,
        sc,
    }

    public enum FpsCamPresetType
    {
        /// <summary>
        /// With no none member, an unset value is fpsDefault (0); the two fixed presets take 8 and
        /// 9.
        /// </summary>
        fpsDefault, fpsChairLaptop, fpsChairCarthage, fpsScCircuits, fpsHolopanel, fpsFloorPanel, fpsChairLaptopFloor, fpsMasterBox,
        // Presets whose exit puts the player back where it entered (RealPlayer.LeaveFpsZone(true)) (helper realworld3).
        fixedInteraction, fixedLookAt,
    }

    /// <summary>
    /// Clear is 0 and so also the default; SameAsPrevious sits among the weathers at 4, and the
    /// appended Storm is 11.
    /// </summary>
    public enum WeatherType
    {
        Clear,
        Rain,
        Snow,
        StormLightning,
        SameAsPrevious,
        GreenStorm,
        RedStorm,
        StormNoLightning,
        Mist,
        SnowStorm,WindBeforeStorm,
        // Names the RealWorld files use, written from their callers (helper real).
        Storm
    }

    /// <summary>Cold breath vfx</summary>
    public enum ColdBreathType { never, outsideNightNoClothesOrSnowAllDay, outsideSnowAllDay, custom }

    public enum RemovablePanelType { none, labA, labB, labC}

    public enum ChipContentType { NONE, sectorEntity, sectorTower, networkEntity, networkHub, holoscan }

    public enum TextDiaryOrigin { none, DiaryJeremy, DiaryAelita }

    public enum RttpResponse { none, autoRemoveUnits, desactiver }
}

namespace IFSCL.Programs
{
    public enum CostumeStatus
    { none, setupLoaded, feedingData, generated, readyForExtrapolation, extrapolating, extrapolated}

    /// <summary>
    /// False is 0 and so the default; Continue is a third outcome beside True and False.
    /// </summary>
    public enum CmdState { False, True, Continue }

    public enum vBrainState { none, stealMemory, xanafying, normal, xanafied, dead }

    public enum CostumeFeedInfo
    {
        BodyMassIndex, RestingHeartRate, BodyGrowthCurve, BoneMineralDensity, WaistToHipRatio, WebInfoType
    }

    public enum BodyCurveNames { logistic, exponential, decelerating, cubic, }

    /// <summary>
    /// GunshipCountdownSide is 3, after the three base fonts.
    /// </summary>
    public enum FontSpace { Zekton, Digital7, Gunship,
    // Names the Programs files use, written from their callers (helper progA).
    GunshipCountdownSide }

    public enum ChatTab { messages, piecesJointes, contact, addContact, }
}

namespace IFSCL.RealWorld
{
    public enum DynamicAtkLockVFX { none, electrical, rats, crows, hornets}

    public enum UniqueAnimParam {none, holdingCase, funambule, holdingBox, listeningConv}

    /// <summary>
    /// There is no none member, so an unset value is student3rd.
    /// </summary>
    public enum CharacterJob {student3rd, student4th, studentLittle, parents, teachers, cityNpc}
}

namespace IFSCL.Skid
{
    public enum SkidAlignState
    {
        none, hub, world
    }
}

namespace IFSCL.UI
{
    public enum CartoucheType { Dynamic, UnderRevision, Given }

    public enum BtnLockType { none, futureOnly, menumainMenuOnly }

    public enum SliderType {classic, audio}
}

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// NONE is 0; the appended ATTACK_LOWERED takes 14, after BATTLE_AE_DEADLYLINK at 13, so
    /// earlier values stay unchanged.
    /// </summary>
    public enum BattleEffect
    {
        NONE,
        DEFENSE_LOWERED,
        ELECTRIFIED,
        ORBITAL_SECURITY,
        CONFUSION,
        FREEZED,
        BATTLE_PARALYZED,
        ADDITIONAL_TURN,
        FALLBACKPOS,
        PROTECTION_COCOON,
        PROTECTION_DEFENSE,
        PROTECTION_REFLECT,
        BATTLE_MANDELBUG,
        BATTLE_AE_DEADLYLINK,
        // Effect StatusContainer shows an icon for, written from its caller (helper progC).
        ATTACK_LOWERED,
    }
}
