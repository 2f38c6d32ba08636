/*
 * Routes UI events from a GameObject to the Kadikeon program on whichever operating system the
 * console is currently using. Every public method switches on this GameObject's name. For a
 * matching label, it looks up the PrgKadikeon instance through ProgramsF.GetAByOS with
 * RealWorld.Pupitre.GetCurrentlyUsedOS() and calls one member of it with a small unsigned
 * constant. The lookup is repeated on every call, so nothing is cached and the target follows the
 * OS in use at the moment of the event. No method has a default branch, so a name matching none of
 * a method's labels makes the call do nothing. The member that runs depends on two things
 * together: which method the event is bound to, and the exact name of the object carrying this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using IFSCL.Programs;
using IFSCL.RealWorld;
using System;

namespace IFSCL{
    /// <summary>
    /// Has no fields; the only per-instance input is the inherited Object.name of its GameObject.
    /// The methods are public, void and parameterless, so Unity can offer them as persistent
    /// UnityEvent listeners, such as a Button's onClick set in the Inspector. Renaming the
    /// GameObject changes which case fires, or stops any from firing, with no compile-time or
    /// runtime error.
    /// </summary>
    public class BtnAction : MonoBehaviour
    {
        public void __BB_OBFUSCATOR_19(){
            switch (name)
            {
                case "t":
                    // If GetAByOS returned null for the current OS, this member call would throw a
                    // NullReferenceException at event time, because nothing in this method checks
                    // the result first.
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(0u);
                    break;
                case "noTowerSelected":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(1u);
                    break;
                case "battleInProgress":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(3u);
                    break;
                case "login":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(0u);
                    break;
                case " ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(7u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_10(){
            switch (name){
                case "rplan":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(1u);
                    break;
                case "woods":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(1u);
                    break;
                case "virt":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(1u);
                    break;
                case "InteractiveElement InteractionBlocked":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(5u);
                    break;
                case "infront":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(3u);
                    break;
            }
        }
        /// <summary>
        /// The "...OK\n" label contains a real newline character after the dots, not a backslash
        /// and an n, so it matches only a name ending in a newline. " _ ID : " keeps its leading
        /// and trailing spaces, and a trimmed name would not match.
        /// </summary>
        public void __BB_OBFUSCATOR_27(){
            switch (name){
                case "erreurCoord":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                case "fixAll issues":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(1u);
                    break;
                case " _ ID : ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(2u);
                    break;
                case "...OK\n":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(4u);
                    break;
                case "crbBARRE_idle":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(5u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_14(){
            switch (name){
                case "terrainSurvol":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(0);
                    break;
                case "NIGHTMAP":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(0u);
                    break;
                case ": ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(4u);
                    break;
                case " - ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "[X]":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(3u);
                    break;
            }
        }
        /// <summary>
        /// "noAnswerAelita" sends 6 to BTN, a value outside the 0 to 4 range Btn produces, so BTN
        /// is reached with wider indexes from here. "IFSCL" passes 8u, the largest argument any
        /// case in this class uses.
        /// </summary>
        public void __BB_OBFUSCATOR_38(){
            switch (name){
                case "unknown":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(1u);
                    break;
                case "TowerInterface":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(0u);
                    break;
                case "noAnswerAelita":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(6);
                    break;
                case "XanaActivityDetected":
                    // The receiver is the PrgKadikeon instance, so this calls the program's member
                    // of the same name, not this method again; there is no recursion.
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(4u);
                    break;
                case "IFSCL":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(8u);
                    break;
            }
        }
        /// <summary>
        /// "ConfirmCoordinates " and " chute sans FX - active " include leading or trailing spaces
        /// that must appear in the GameObject name. "replika" sends 8 to BTN, the highest BTN value
        /// in this class.
        /// </summary>
        public void __BB_OBFUSCATOR_26(){
            switch (name){
                case "_EmissionColor":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(1u);
                    break;
                case " chute sans FX - active ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(0u);
                    break;
                case "ConfirmCoordinates ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(5u);
                    break;
                case "No implementation of CryptoCancelled on: ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(3u);
                    break;
                case "replika":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(8);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_1(){
            switch (name){
                case "cannotAddSteps":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(1u);
                    break;
                case " )":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(1u);
                    break;
                case "reseau":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(4u);
                    break;
                case "] from groupLeader [":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(8u);
                    break;
                case "multiagent_onVirt":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(6u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_21(){
            switch (name){
                case "procedure":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(1u);
                    break;
                case "mustBeCreatedSeparately":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "Fail autofix of chapterConfig of overscene ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(5u);
                    break;
                case "[X]":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(4u);
                    break;
                case " ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(4u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_18(){
            switch (name){
                case "rekin":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                case "OnGround":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                // This label is compared as plain text: the braces and digits are not a format
                // being applied, so the GameObject name must contain exactly these characters.
                case "{0:00}:{1:00}:{2:00}:{3:00}":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(1u);
                    break;
                case "storyDate of UUID ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(1u);
                    break;
                case " // ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(2u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_16(){
            switch (name){
                case "exchange marker notified!":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(1u);
                    break;
                case "common":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(1u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(0u);
                    break;
                case "a déjà une carte com":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(0u);
                    break;
                case "sector":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(3u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_37(){
            switch (name){
                case "blocUtiliseInterface":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(0u);
                    break;
                case "hermit":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(1u);
                    break;
                case "Sending user report failed.":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(5u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(1u);
                    break;
                case "_3_place":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(5u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_28(){
            switch (name){
                case " has not target":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(0u);
                    break;
                case "battleTxtDisappear":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                case "targetXisntDockedTower":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(1u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(3u);
                    break;
                case " ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(0u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_23(){
            switch (name){
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(0u);
                    break;
                case "UNKNOWN DATA":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(0u);
                    break;
                case "</color>":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(6u);
                    break;
                case "OnNotStayingInSameZoneFor_2_Seconds":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(7u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_39(){
            switch (name){
                case "adnFrontiere":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(1u);
                    break;
                case "FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(1u);
                    break;
                case "none":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(6u);
                    break;
                case "unknown":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(4u);
                    break;
                case " HAS ACTIVATED":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(7u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_4(){
            switch (name){
                case "New Current Step: ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(0u);
                    break;
                case "navskid":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(1u);
                    break;
                case "TAGGING: AERIAN PATHS - ALL":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(4u);
                    break;
                case " - virtZone too low, elle risque de se trouver sous le terrain":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(4u);
                    break;
                case " | activeSelf = ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(3u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_32(){
            switch (name){
                case "zone":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(0u);
                    break;
                case "EnterElevatorEnd":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(1u);
                    break;
                case "cannot find dynamicTrackBinding of ID ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(1u);
                    break;
                case "domeBridge":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(5u);
                    break;
                case "selectFdToWorkOn":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(5u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_13(){
            switch (name){
                case "II_":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "Hyperscan3D_Rot":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(1u);
                    break;
                case "createMissionTitleB":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(3u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(1u);
                    break;
                case "/":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(1u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_29(){
            switch (name){
                case "v":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(0u);
                    break;
                case "testNewValueToString ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(0u);
                    break;
                case "OnLwLostFollowup":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(4u);
                    break;
                case "SET KINEMATIC ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(6u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_36(){
            switch (name){
                case "keyboardInput_Down":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "will not reposition lyoko-bound-aelita because she's under guardian influence":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(1u);
                    break;
                case "book_julesVernes":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(1u);
                    break;
                case "SET TRUE | enm=":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(0u);
                    break;
                case " UUID = ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(4u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_3(){
            switch (name){
                case "grillesConnexionAnimReverse":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(0u);
                    break;
                case "Constant":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(1u);
                    break;
                case "SkidFenleren_01":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(0u);
                    break;
                case "save":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(3u);
                    break;
                case ">":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(1u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_33(){
            switch (name){
                case "missing btnCom in list":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(1u);
                    break;
                case "mixamorig:Hips":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(1u);
                    break;
                case "MasterCodeVerify":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(8u);
                    break;
                case "aiuto":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(2u);
                    break;
                case "skidbladnir":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(8u);
                    break;
            }
        }
        /// <summary>
        /// An empty name here reaches BTN(2), the same index Btn sends for "kadikeon_btn2". The
        /// object therefore has to stay unnamed for this path to fire. "]" and "error on elevator
        /// SetIsMoving " require their exact punctuation and trailing space.
        /// </summary>
        public void __BB_OBFUSCATOR_6(){
            switch (name){
                case "sitchair":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(1u);
                    break;
                case "error on elevator SetIsMoving ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(0u);
                    break;
                case "]":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(0u);
                    break;
                case "TP IN MAZE":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(4u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(2);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_20(){
            switch (name){
                case "videor":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(0u);
                    break;
                case "Memory.TotalReservedMemoryInBytes":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(1u);
                    break;
                case "couldn't find fps rot for pupitre ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(2u);
                    break;
                case "\n":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(0u);
                    break;
                case "skid automatically leave the hub or world as it's destroyed or disconnected":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(5u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_12(){
            switch (name){
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(1u);
                    break;
                case "query_ReplikaTower_Dock":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(0u);
                    break;
                case "subjectName":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(1u);
                    break;
                case "TODO 46X":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(5u);
                    break;
                case "NOREBIND":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(6u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_5(){
            switch (name){
                case "LoadingScene":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "\n*************BUILD REPORT****************":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(1u);
                    break;
                case "friarbird":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(5u);
                    break;
                case "transBarreAlphaInOut":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(4u);
                    break;
                case "inconnu":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(8u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_34(){
            switch (name){
                case "tower":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(1u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(0u);
                    break;
                case " EVALUATE":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(1u);
                    break;
                case "combo":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(7u);
                    break;
                case "II_newItem":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(5u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_0(){
            switch (name){
                case "indispo":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "cormorant":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "\n[W1]! Divide the data block into smaller chunks":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(6u);
                    break;
                case " SetActive False from buffer":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(3u);
                    break;
                case "BitmapContent/Spritesheet/carteJeuPortraitSEA":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(4u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_11(){
            switch (name){
                case "dnaBeingExchanged":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(1u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                case "symbole_taldalor":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(5u);
                    break;
                case "TALDALOR DO REGAIN AP":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(5u);
                    break;
                case "holoVis":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(1u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_25(){
            switch (name){
                case "connexionLyoko":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(0);
                    break;
                case "skipKey":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(1u);
                    break;
                case "transf":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(7u);
                    break;
                case "eagle":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_1(7u);
                    break;
                case "open":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(4u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_8(){
            switch (name){
                case "grebe":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(1u);
                    break;
                case "brouillagePhone":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(1u);
                    break;
                case "finished":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(4u);
                    break;
                case "usernameReport":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_17(5u);
                    break;
            }
        }
        /// <summary>
        /// Maps names "kadikeon_btn0" to "kadikeon_btn4" onto BTN with the trailing digit as the
        /// argument; an object named "kadikeon_btn3" calls BTN(3u). A name such as "kadikeon_btn5"
        /// falls through, because no case covers it. Other methods still send 5, 6 and 8 to BTN
        /// under different names, so BTN receives wider values than these five.
        /// </summary>
        public void Btn()
        {
            switch(name){
                case "kadikeon_btn0":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(0u);
                    break;
                case "kadikeon_btn1":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1u);
                    break;
                case "kadikeon_btn2":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(2u);
                    break;
                case "kadikeon_btn3":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(3u);
                    break;
                case "kadikeon_btn4":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(4u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_17(){
            switch (name){
                case ":":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(1u);
                    break;
                case "Sprite ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(0);
                    break;
                case "overwing":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(8u);
                    break;
                case "couldn't find firstDefaultAttack for ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(3u);
                    break;
                case "insidetrigger of elevator should never be disabled":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(6u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_30(){
            switch (name){
                case "UNKNOWN DATA":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_31(0u);
                    break;
                case "UnityUserReportingPlatform.Post: {0} {1}":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(1u);
                    break;
                case "textUpdate error: btnArray undefined ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(0u);
                    break;
                case "query_LW_InArena":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(0u);
                    break;
                case "TotalATT_EnemyGuides ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(8u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_9(){
            switch (name){
                case "coua":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(0u);
                    break;
                case "list option scriptableObject not found":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(1u);
                    break;
                case "taldalor":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_15(0u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(8u);
                    break;
                case "razEnergieNeeder":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(7u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_35(){
            switch (name){
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(1u);
                    break;
                case "e":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(0u);
                    break;
                case "SetupSkidBtn":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(5u);
                    break;
                case "FULL SCREEN TO FALSE":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(0u);
                    break;
                case " ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(1u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_7(){
            switch (name){
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_12(0u);
                    break;
                case "currentBattleGuide is NULL":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_58(1u);
                    break;
                case "cannot find (or cannot teleport to) ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(4u);
                    break;
                case "_FadeColor":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(3u);
                    break;
                case "<color=grey>> ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(0u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_22(){
            switch (name){
                case "virtualcom":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(0u);
                    break;
                case "obj_scanners_waitAfterScan":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(0u);
                    break;
                case "cannotExtractWebInfo":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_38(3u);
                    break;
                case "vcom":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_9(6u);
                    break;
                case "{0:000}\n{1:000}":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(6u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_15(){
            switch (name){
                case "Quaternion.Euler(capRotationTarget) : ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(1u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(7u);
                    break;
                case "<color=grey>":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(0);
                    break;
                case "fr-FR":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(4u);
                    break;
                case "navskidY":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(1);
                    break;
            }
        }
        /// <summary>
        /// "autopilot" sends 5 to BTN, one past the highest index Btn produces. " not found" and
        /// "LOC START: " need their leading or trailing spaces. "_ScanLineTex" and the long "Failed
        /// to load…" label both pass 7u, to different members.
        /// </summary>
        public void __BB_OBFUSCATOR_31(){
            switch (name){
                case " not found":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                case "LOC START: ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(1u);
                    break;
                case "_ScanLineTex":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_16(7u);
                    break;
                case "Failed to load necessary files, SpriteColorShiftRadial disabled.":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(7u);
                    break;
                case "autopilot":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).BTN(5);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_2(){
            switch (name){
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(1u);
                    break;
                case "teleport Failed: cannot find ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_48(0u);
                    break;
                case "crdbipolar":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(4u);
                    break;
                case "capteur":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(5u);
                    break;
                case "linkToSkidLost_DematerX":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(7u);
                    break;
            }
        }
        public void __BB_OBFUSCATOR_24(){
            switch (name){
                case "tourIndispo":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_42(1u);
                    break;
                case "pilotNeededForSkidbladnir":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_37(1u);
                    break;
                case "DISPLAY CONFIRM SET TO ":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(8u);
                    break;
                case "":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_51(4u);
                    break;
                case "ShinySSR":
                    ProgramsF.GetAByOS<PrgKadikeon>(RealWorld.Pupitre.GetCurrentlyUsedOS()).__BB_OBFUSCATOR_32(4u);
                    break;
            }
        }
    }
}
