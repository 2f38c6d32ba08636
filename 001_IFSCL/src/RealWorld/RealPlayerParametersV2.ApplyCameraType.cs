using IFSCL.Save;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{

    /// <summary>
    /// Class that is used to set the cinemachine part of a location and the player's position.
    /// </summary>
    public partial class RealPlayerParametersV2 : MonoBehaviour
    {

        public UnitDataBase playerUnitOverride;
        public Vector3 relativePlayerPosOverride;
        RealPlayer player;
        RealUnit playedUnit;


        IEnumerator ApplyCameraType(RealPlayerData data)
        {
            // Waits until no skinned meshes are still loading. Otherwise the camera would switch
            // before the character models exist.
            while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
            {
               yield return new WaitForEndOfFrame();
            }
            
            // A camType of -1 means no saved camera mode, so nothing is restored.
            if(data.camType == -1)
            {
                yield break;
            }

            // The location is entered and its properties applied only for the player camera (0),
            // and only when the desk interface camera is not active.
            if (data.camType == 0 && !Pupitre.IsUsingInterfaceCam())
            {
                LocationProperty loc = (LocationProperty)data.lc;
                LocManager.GetInLoadedList(loc, false).OnPlayerEnter();
                SetLocationProperties(loc);
            }

            // The casts assume camType and camPupitreType hold valid RealCameraType and
            // PupitreType values.
            CameraBrain.instance.SetCameraType((RealCameraType)data.camType, (PupitreType)data.camPupitreType);

            // If the player camera was saved while the interface camera is still in use, this
            // leaves the desk camera.
            if (data.camType == 0 && Pupitre.IsUsingInterfaceCam())
            {
                CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, true);
            }
        }

        public enum PersoFaceType
        {
            SahairaWithGlasses,
            SahairaWithoutGlasses,
            YumiWithGlasses,
            YumiWithoutGlasses
        }

        [SerializeField] PersoFaceType persoFaceType;

        #region SetCamType

        /// <summary>
        /// Method used to load the player's parameters in the scene when we came from mainMenu or DockMenu, or a RealWorldLocation
        /// (except if we arrive on a meeting point as it uses a specific call to this class : <see cref="Menu.SetPlayerParametersForMeetingPoint(string, RealPlayer, MeetingPointsComponent)"/>)
        /// </summary>
        IEnumerator SetHisOwnPosition()
        {
            RealPlayerParameters _plP = RealPlayerParameters.current;
            RealPlayerData data = SceneLoading.playerDataAfterLoading;
            // Copied before waiting, so the loop below compares against the position saved at
            // scene load.
            Vector3 posAfterLoading = new Vector3(data.position[0], data.position[1], data.position[2]);
            while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
            {
                 yield return null;
            }
            
            // The saved location and position are restored only when no RealWorldMenu exists or it
            // is not launching. The same test guards the position block below.
            if ((RealWorldMenu.instance != null && RealWorldMenu.instance.isLaunching == false) || RealWorldMenu.instance == null)
            {
                _plP.locProperty = SceneLoading.playerPointLocProperty;
            }
            if((RealWorldMenu.instance != null && RealWorldMenu.instance.isLaunching == false) || RealWorldMenu.instance == null)
            {
                while (RealWorldRef.currPlayer == null)
                {
                    yield return null;
                }

                // Re-applies the saved position every frame until the transform reports exactly
                // that value, so any other script that moves the player during the first frames
                // after loading gets overwritten. The loop only ends on an exact Vector3 match.
                while (RealWorldRef.currPlayer.player.transform.position != new Vector3(data.position[0], data.position[1], data.position[2]))
                {
                    RealWorldRef.currPlayer.player.transform.position = posAfterLoading;
                    yield return null;
                }
            }
        }


        /// <summary>
        /// This event method is called by Pupitre.cs (StartPupitreMethod) only if we used the computer,
        /// Allows you to switch to player's cam for this location
        /// </summary>
        public void OnStartAfterPupitreLoaded()
        {
            player = RealWorldRef.currPlayer;
            if (!Pupitre.IsUsingInterfaceCam())
            {
                // Skips entering the location while the interface camera is still in use.
                LocManager.GetInLoadedList(SceneLoading.playerDataAfterLoading.locationProperty).OnPlayerEnter();
            }
            CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, false);

            // Unsubscribes itself so this runs once per subscription.
            startAfterPupitreLoaded -= OnStartAfterPupitreLoaded;
        }

        #endregion

        #region InitOrUpdateLocationProperties

        /// <summary>
        /// Is used to set the properties of the current location
        /// Is called in <see cref="AlwaysChangingCinemachineCameras">Script</see>
        /// </summary>
        /// <param name="file">the file to inject</param>
        void SetLocationProperties(LocationProperty file, RealLocation realLocation = null)
        {
            if (RealWorldMenu.instance != null)
            {
                RealWorldMenu.instance.RrrRealWorldFadeInOut.SvSkin.label.normal.textColor = LocationManager.SetLocationNameColorsUsingColor(file.locationColor);
            }

            

            if (RealWorldMenu.instance != null)
            {
                if (realLocation == null)
                {
                    bool isFarFarFarFarAway = RealWorldMenuManager.instance.currRealWorldLoc.locationMap.locationProperty == LocationEnum.PUR && RealWorldMenuManager.instance.locPlayersInteractions.desiredLoc.locationMap.locationProperty != LocationEnum.PUR;
                    file.placeToGo = RealWorldMenuManager.instance.locPlayersInteractions.desiredLoc.locationName;
                }
                else
                {
                    bool isFarFarFarFarAway = SceneLoading.currLocationProperty == LocationProperty.Pur && LocManager.desiredLocProperty != LocationProperty.Pur;
                    file.placeToGo = LocManager.endPoint.pointName;
                }
            }
            // Called twice, so the last two folder clicks are removed.
            menu.RrRCanvasComputerDock.RemoveLastFolderClick();
            menu.RrRCanvasComputerDock.RemoveLastFolderClick();

            MenuOrderManager.instance.Execute();
        }
        #endregion

        #region MethodAboutNetwork

        /// <summary>
        /// Is used to right adjust, the other text than are on the other side of the screen
        /// when several players do not have the same name lenght.
        /// </summary>
        public string[] SetNameLengthOtherPlayers(string playerName, int numbPlayer)
        {
            string newName = playerName;
            string strEmptyChar = "";
            // Padding is based on the name length. For example, a 10-character name gets 25 - 10 =
            // 15 spaces. A name of 25 characters or more gets an empty pad.
            int emptyCharCount = playerName.Length;
            int maxNumberChar = 25;
            Debug.Log("PlayerName: " + playerName + " | con: " + playerName.Length);
            // numbPlayer does not change the result; anything other than 1 or 2 only logs a
            // warning.
            switch (numbPlayer)
            {
                case 2:
                    break;
                case 1:
                    break;
                default:
                    Debug.LogWarning("Unkown number, only 2 player for now");
                    break;
            }
            for (int i = 0; i < maxNumberChar - emptyCharCount; i++)
            {
                strEmptyChar += " ";
            }

            // Returns the name and the padding separately, so the caller decides where the spaces
            // go.
            string[] temp = { newName, strEmptyChar };
            return temp;
        }
        #endregion
    }
}
