/*
 * Runs a polling coroutine for an OnGameEvent component. It waits for scene initialisation, then
 * repeatedly tests the game condition selected by gameEvent. When that condition holds, it waits
 * delay seconds and calls DoClick or Resolve. Each test reads global state through static managers
 * and singletons, filtered by per-instance parameters such as character, intParam, itemParam,
 * location and gameObjectiveParam. Between passes it sleeps waitTime seconds, and it stops once
 * the component is no longer enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
public partial class OnGameEvent : MonoBehaviour
{
/// <summary>
/// Each yield hands control back to Unity. A break only leaves the switch, so an unmet condition
/// falls through to the waitTime sleep and is tested again on the next pass.
/// </summary>
IEnumerator WaitForEventLoop()
{
// Polls at every frame end until GameScene reports initialisation finished, so no condition below
// is evaluated before that.
while(GameScene.initEnd == false)
yield return new WaitForEndOfFrame();

Debug.Log("<color=red>(OnGameEvent.cs) l'évènement est:</color> "+gameEvent.ToString() + "<color=cyan>" + "at least there was this one, but too far:" + this.enabled+"</color>" + this.gameObject.activeSelf);

// One-time start-up delay; zero or negative values skip it.
if(delayBeforeCheckLoop > 0 )yield return new WaitForSeconds(delayBeforeCheckLoop);

// Seconds between passes. It is declared outside the loop, so once a case raises it (to 1079, 417
// or 1988) every later pass uses the raised value.
float waitTime = 10;

while (this.enabled)
{
 // When the object is inactive in the hierarchy, no condition is tested, but the waitTime sleep
 // below still runs and the loop continues.
 if(this.gameObject.activeInHierarchy)
 {

 // Looked up again on every pass from the character field, including for cases that never use it.
 LyokoGuerrier lg = LyokoGuerrier.GetByName(character.ToString());
 
   switch (this.gameEvent)
   {

    case GameEvent._a_StartedMission_:
    if(MissionManager.projectorCrashing || RealXanaIA.isCurrentlyHacking) break;
    // The condition is not re-tested after this wait, so DoClick runs even if the condition
    // stopped holding meanwhile. Every case below follows this same pattern.
    yield return new WaitForSeconds(this.delay);
    DoClick();
    break;
    
    case GameEvent._a_TabletOpenedToOpenArchives_:
    if(PrgGMap.instance.linkedProgram.GetGraph().GetComponent<FGMapPrefab>().monitorAutobus.GetSelectedItem(false)==null) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
     break;

    case GameEvent._a_EnteredInSoftwareCode_NOT_ACTIVABLE:
    // Proceeds once the software code for cdcontentTypeParam has exactly codingStatusParam.
    if(SoftwareCode.GetByEnum(this.cdcontentTypeParam,false).codingStatus != this.codingStatusParam) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
     break;
     
    case GameEvent._a_LyokoMessageReceived_prefixMissionAccept:
    if(MissionManager.started == false || MissionManager.EXISTS_MISSION_IN_REIEVAL_PERIOD() == false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_obtainedItem_ :
    if(InventoryManager.IsItemInstancePossessed(this.itemParam)==false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;
    
    case GameEvent._a_guerrier_enteredInVirtualisation:
    if(lg.IsVirt()==false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_playerPossessedItem_itemWasStudied:
    // Possession is checked first, so GetPossessedInstance is only called for an item the player
    // holds; isStudied must then also be true.
    if(InventoryManager.IsItemInstancePossessed(this.itemParam)==false || InventoryManager.GetPossessedInstance(this.itemParam).isStudied == false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_debugButton_pressed:
    if(CameraBrain.instance.realCameraType != RealCameraType.monitoring_perspective || Pupitre.GetCurrentlyUsedOS() != OSTarget.Homekit) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
    break;

    case GameEvent._a_digitalSurvey_finalizedFor_:
    // Fires when the warrior is virtualised and its guide is not inside a tower.
    if(lg.IsVirt()==false || lg.GetGuide(false).inTour) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_digitalSurvey_begunOn_:
    // The first activated tower is indexed only after HasActivatedTower_Anywhere has confirmed
    // that one exists.
    if(Camps.xana.HasActivatedTower_Anywhere() ==false || Camps.xana.GetActivatedTowers()[0].fow.analyzedOnce == false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;


    // GET IN TOWER
    case GameEvent._a_enteredInTower_:
    if(lg.IsVirt()==false || lg.GetGuide(false).inTour == false) break;

    // A value of -1 means any tower: the case fires once the accessible tower ID is anything but
    // -1. Otherwise it must equal intParam, e.g. intParam 3 fires only at tower 3.
    if(intParam == -1)
    {
     if(lg.GetGuide(true).univID_accessibleTower == -1) break;
     yield return new WaitForSeconds(this.delay);
     DoClick();
     break;
    }
    else
    {
     if(lg.GetGuide(true).univID_accessibleTower != intParam) break;
     yield return new WaitForSeconds(this.delay);
     DoClick();
     break;
    }

    case GameEvent._a_EnteredInNearbyObjective_:
    if(lg.IsVirt()==false) break;
    
    if(intParam == -1) // PAS DE PARAMETRE ON VA REGARDER SI ON DOIT DANS UNE TOUR DONT L'OBJECTIF EST NUL
    {
    // The objective is null-checked before its elementType is read, so a guide with no objective
    // just waits for the next pass.
    if(lg.GetGuide(false).objectif == null || lg.GetGuide(true).objectif.elementType != ElementTypes.Tower) break;
     yield return new WaitForSeconds(this.delay);
     DoClick();
     break;
    }
    // TOUR RENSEIGNEE
    else
    {
     // Compares by reference against the tower object returned for intParam.
     if(lg.GetGuide(false).objectif != Tour.GetTowerRef(intParam)) break;
     yield return new WaitForSeconds(this.delay);
     DoClick();
     break;
    }

    case GameEvent._a_hackingObjective_alphaCompleted_:
    // Three conditions must hold before the tower filter: virtualised, inside a tower, and on the
    // retrieveData action interface.
    if(lg.IsVirt()==false || lg.GetGuide(false).inTour == false || lg.GetGuide(false).currentActionInterface != ActionInterface.retrieveData ) break;

    if(intParam == -1)
    {
     
    if( lg.GetGuide(true).univID_accessibleTower == -1) break;
    }
    else
    {
      if(lg.GetGuide(true).univID_accessibleTower !=intParam) break;
    }

     yield return new WaitForSeconds(this.delay);
     Resolve();
     break;
 
    case GameEvent._a_guerrier_InBattle:
    if(lg.IsVirt()==false || lg.GetGuide(false).battleProfile.inBattle == false) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
     break;

    case GameEvent._a_guerrier_onHealthScan:
    if(lg.IsHealthScan()==false ) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
    break;

    case GameEvent._a_guerrierWasUnconscious:
    if(lg.IsUnconscious()) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_scannerUsed:
    if(lg.IsVirt()==true) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_AlreadyJanusInputActivatedGeneric:
    if(lg.IsVirt()==true || lg.IsInScanner()) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;


    case GameEvent._a_locSc_IsStartupComplete_:
    if(SupercalculateurLocManager.instance.workingStatus != SupercalculateurLocManager.LocSmartComputerStatus.fullyJumping) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_guerrier_noPa:
    if(lg.IsPerdu()==false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_AlreadyJanusInputActivatedIN_:
    // The territory is matched by string, comparing GetNom against territoireChoix.ToString().
    if(lg.IsVirt() == false || lg.GetGuide(false).territoire.GetNom() != this.territoireChoix.ToString()) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_lnvEstPossedeInstanceItem:
    if(InventoryManager.IsItemInstancePossessed(this.itemParam) == false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_CircuitScannoVisited:
    // If ScannerLocManager.Instance is null, the test is false and the case resolves without
    // checking any scanner. Otherwise intParam is used as an index into scanographes.
    if(ScannerLocManager.Instance != null && ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged == true) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

     case GameEvent._a_CircuitScannoVisited_NOT:
    // Mirror of the case above: resolves when the indexed scanner is damaged, or when there is no
    // ScannerLocManager instance.
    if(ScannerLocManager.Instance != null && ScannerLocManager.Instance.scanographes[intParam].instanceIsDamaged == false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;
 
    case GameEvent._a_CircuitScannoVisited_CirticalFaillingInLan_:
    // Waits until the doors are Closing or Closed; any other status keeps polling.
    if(DamLabLocManager.instance.portes.currentStatus != OpenCloseStatus.Closing && DamLabLocManager.instance.portes.currentStatus != OpenCloseStatus.Closed) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;


    case GameEvent._a_expectedScConfigSetted:
    if(SupercCircuitsManager.Instance.config_sc_CURRENT.IS_STSC_XANA_PROTECTIVE_SYSTEM_STATUS_EQUALS_TO(circuitsConfig)== false) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
    break;

    case GameEvent._a_maintenace_waitForTerminalSunYellowOnScreen:
    if(PrgScStatus.IT_NOT_WORKING()) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

    case GameEvent._a_CAMP_CHECK_ScoreOverZero_:
    // Proceeds only when Xana has no activated tower in VarG.scLyoko.
    if(Camps.xana.HasActivatedTower_In(VarG.scLyoko)) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
    break;

    case GameEvent._a_contratFin_:
    if(VarG.persistant.is1978ContractSigned == false) break;
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;

     case GameEvent._a_ObjectiveExistsAndOccured_:

    // While the objective list is unloaded, this shows a critical info message on every pass, and
    // the check below skips the case.
    if(GameObjectiveList.listeLoaded == null)MSG.AffCriticalInfo("coua");
    

    // Resolves only when the list is loaded and non-empty, the objective exists as a non-generic
    // one, and its instance is completed. Otherwise the case repeats on the next pass.
    if(GameObjectiveList.listeLoaded != null && GameObjectiveList.listeLoaded.objectivesGameListe.Count > 0 && GameObjectiveInstance.GameObjectiveExist(gameObjectiveParam,virtualGeneric:false)==true )
    {

        if(GameObjectiveInstance.Get_ObjectiveInstance(gameObjectiveParam).completed)
        {
            if(Application.isEditor)Debug.Log(" "+gameObjectiveParam.ToString());

            yield return new WaitForSeconds(this.delay);
            Resolve();
            break;
        }
        else
        {
            if(Application.isEditor)Debug.Log(" "+ GameObjectiveInstance.GetGameObjectiveName(gameObjectiveParam));
         
        }


    }

      // fin de ce case aussi au cas où l'objectif n'existait pas
     break;

    case GameEvent._a_DisplayableOutOfFirstPanelOrInactive_:
    // Waits while the first panel is the only one shown, with the second panel and side return
    // button inactive; any other combination leads to DoClick.
    if(LocDisplayableREF.FirstPanel.isActiveAndEnabled == true && LocDisplayableREF.SecondPanel.isActiveAndEnabled == false && LocDisplayableREF.SideReturnButton.isActiveAndEnabled == false) break;
    yield return new WaitForSeconds(this.delay);
    DoClick();
    break;

    case GameEvent._a_ScreenHasChanged_:
    // No condition: every active pass resolves after the delay.
    yield return new WaitForSeconds(this.delay);
    Resolve();
    break;
    
    case GameEvent._a_PlayerOKInCopt_CIR_StateOne_:
    
    // Small delays are skipped, e.g. a delay of 0.3 fires at once while 0.5 waits half a second.
    // Unlike the other cases, the condition here is tested after the wait.
    if(this.delay > 0.35f)
    {
    yield return new WaitForSeconds(this.delay);
    }
    
    // Fires when no fade-in is running and the player's current sector equals location. The raised
    // waitTime then puts the next pass 1079 seconds away.
    if(FadeManager.IsFadingScreen_In() == false && RealPlayerParametersV2.instance.GetCurrentSectorLocation() == this.location)
    {
    Debug.Log("doClick locked" + this.location.ToString());
    DoClick();
    
    // Pour être sûr d'attendre au moins 1 fois
    waitTime = 1079;
    }

    break;



    case GameEvent._a_PlayerOKInCopt_CIR_TRANSIT_:

    // The same threshold idea applies, using 0.33 seconds.
    if(this.delay > 0.33f)
    {
     yield return new WaitForSeconds(this.delay);
    }
    
    // Requires the fade progress to be exactly 1 and the player to be outside location. It then
    // resolves and moves the next pass 417 seconds away.
    if(FadeManager.FindFadingProgressFloat() == 1f && RealPlayerParametersV2.instance.GetCurrentSectorLocation() != this.location)
    {
    Debug.Log("<color=yellow>///////////// ConfirmDevirtTest for "+this.location.ToString()+"</color>");
    Resolve();
    
    // Pour être sûr d'attendre au moins une fois
    waitTime = 417;
    }
    break;

   

    // These events have no condition: each pass logs, waits delay, clicks and sets waitTime to
    // 1988.
    case GameEvent._NO_COMMAND :
    case GameEvent._a_CollisionPositionTrigger_:
    case GameEvent._ZZ_USER_CUSTOM_1_:
    case GameEvent._a_POST_OS_MODIFIER_:
    case GameEvent._a_IsJustUnbugged_:
   
    Debug.Log("unknown event" + "<size=20>" +  this.gameEvent.ToString() +"</size>" );


    yield return new WaitForSeconds(this.delay);
    Debug.Log("jaune");
    DoClick();
    waitTime = 1988;
    break;




    default :
    // Any other event only shows a critical info message. It is never clicked or resolved, and it
    // is retried after every waitTime.
    MSG.AffCriticalInfo("desactivTableauBleu"+ this.gameEvent.ToString()+"limite");
    break;
   }
  }
  
  // Runs whether or not a case fired or the object was active; the enabled check comes after it.
  yield return new WaitForSeconds(waitTime);

 }
}
 }
 }
