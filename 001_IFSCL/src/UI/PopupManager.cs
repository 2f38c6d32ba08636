using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.UI // IFSCL NAMESPACE
{
    /// <summary>
    /// GERE TOUS LES POPUPS DETERMINES DANS LE PREFAB POPUPCANVAS
    /// 
    /// </summary>

    public class PopupManager : MonoBehaviour
    {

        public static PopupManager instance;

        [Header("Normal Popups")]//--------------------------------------

        /// <summary>
        /// Popup_Warning de type warning qui affiche le formulaire en haut sur Careful
        /// </summary>
        public Popup popupWarning;

        /// <summary>
        /// Popup_Warning de type Simple, ce popup peut traduire seul l'id passé a sa textbox contrairement aux autres warning qui necessitent des id reconnus dans la fonction static (infaisable pour des retranslations)
        /// </summary>
        public Popup popupSimple;

        /// <summary>
        /// Popup_YesNo
        /// </summary>
        public Popup popupYesNo;

        /// <summary>
        /// Popup_Warning de type indispo qui affiche un formulaire bleu translate de la clé passé
        /// </summary>
        public Popup popupIndispo;

        /// <summary>
        /// Popup_Warning de type impossible qui affiche un formulaire bleu, pour les situations impossible 
        /// </summary>
        public Popup popupImpossible;

        [Header("Unique Popups")]//--------------------------------------

        /// <summary>
        /// Popup_Warning original de jeu
        /// </summary>
        public Popup popupOnBoarding;

        /// <summary>
        /// Popup_Warning spécial pour le rewatch
        /// </summary>
        public Popup popupRewatchSeries;

        /// <summary>
        /// XANA intention note (btns xana) used in FutureIntentionNote
        /// </summary>
        public Popup popupIntentionNote;

        /// <summary>
        /// Btns for each mapping choices package
        /// </summary>
        public Popup popupMapping;

        /// <summary>
        /// Popups type alerte
        /// </summary>
        public Popup popupAlertsBar;

        /// <summary>
        /// PopupCreateOrImportProfile qui intialise le save au debut du jeu
        /// </summary>
        public Popup popupCreateOrImportProfile;

        /// <summary>
        /// PopupCreateProfile qui affiche une image de band dev et menu des posters pour création de profil au début du jeu jusqu'a ce que le nom soit validé
        /// </summary>
        public Popup popupCreateProfile;

        /// <summary>
        /// popupImportProfile qui affiche instruction comment importer un profil
        /// </summary>
        public Popup popupImportProfile;

        /// <summary>
        /// PopupPlayStoryFirst qui force popup si joueur joue en non-story mode avant d'avoir vu l'intro
        /// </summary>
        public Popup popupPlayStoryFirst;

        [Header("Icons")]//--------------------------------------------------

        /// <summary>
        /// Icône du warning
        /// </summary>
        public Sprite warningIcon;

        /// <summary>
        /// Icône de XANA
        /// </summary>
        public Sprite xanaIcon;

        /// <summary>
        /// Icône cadenas
        /// </summary>
        public Sprite keylockIcon;


        /// <summary>
        /// Action déclenchée par un popup (confirmation ou annulation)
        /// </summary>
        public delegate void PopupAction();

        /// <summary>
        /// liste des popups gérés par ce script
        /// </summary>
        public Popup[] listePopups = new Popup[0];

        // Processus en cours d'exécution retardée (noté ici pour faciliter leur stop si besoin)
        public List<Coroutine> delayedPopupsCCs = new List<Coroutine>();


        private void Awake()
        {
            // The first manager to wake keeps the static slot; a later one never replaces it.
            if (instance == null)
                instance = this;
        }

        public void Start()
        {
            // Covers the case where instance was still null after Awake, for example when it was
            // cleared in between.
            if (instance == null)
                instance = this;
        }

        // CONCERNE LES AJOUTS DE POPUPS -----------------------------------------------------------------------------------------

        /// <summary>
        /// Affiche un popup après un délai, dès qu'aucune pause, cutscene, fondu ou autre popup ne le bloque
        /// </summary>
        /// <param name="delayedPopupCall">appel qui affiche le popup</param>
        /// <param name="delaySeconds">délai minimum avant l'affichage</param>
        public void StackDelayedPopup(UnityAction delayedPopupCall, float delaySeconds = 1f)
        {
            IEnumerator CoDelayedPopup()
            {
                yield return new WaitForSeconds(delaySeconds);
                // Polls every 0.5 s after the initial delay until nothing blocks display. Passing
                // false means a popup that is still closing counts as open, so the delayed popup
                // waits for it to finish rather than overlapping it.
                while (VarG.modePause || CutsceneManager.IsPlayingCutscene() || FadeManager.IsFadingScreen() || IsTherePopupActivated(false) || IsTherePopupAnimating())
                    yield return new WaitForSeconds(0.5f);
                // A restart may begin while this coroutine is waiting; the call is dropped in that
                // case so no popup appears on the restarted state.
                if (!RAZ.restarting)
                    delayedPopupCall?.Invoke();
            }

            // Finished coroutines are pruned before the new one is added so the list does not grow
            // with every call; the list exists so RAZ_FromRestart can stop pending popups.
            delayedPopupsCCs.RemoveAll(x => x.Equals(null));
            delayedPopupsCCs.Add(StartCoroutine(CoDelayedPopup()));
        }

        // CONCERNE LES AFFICHAGES DE POPUPS -------------------------------------------------------------------------------------


        /// <summary>
        /// Affiche le popUp de warning à valider (créé pour l'instanza Save CreatePlayerProfileOnFirstLaunch)
        /// </summary>
        public static void DisplayCreateOrImportProfile()
        {
            // Every open popup is closed instantly first, so the profile chooser is the only
            // dialog on screen when a profile must be created or imported.
            HideCurrent(true);
            DisplayWarning(TypePopup.createOrImportProfile, "", null, null);
        }

        /// <summary>
        /// W_createProfile
        /// </summary>
        public void DisplayCreateProfile()
        {
            // DisplayCreateOrImportProfile is passed as the cancel action, so backing out of
            // profile creation reopens the chooser.
            DisplayWarning(TypePopup.createProfile, "", null, DisplayCreateOrImportProfile);

            // Cache le popup collant en ce cas
            popupCreateOrImportProfile.Hide(null, false, false);
        }

        public void DisplayImportProfile()
        {
            // Cancelling the import instructions also returns to the create-or-import chooser.
            DisplayWarning(TypePopup.importProfile, "", null, DisplayCreateOrImportProfile);
            popupCreateOrImportProfile.Hide(null, false, false);
        }

        /// <summary>
        /// Affiche le popup du wait translate simple 
        /// </summary>
        /// <param name="_translatedText">texte déjà traduit</param>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        public static void DisplaySimplePretranslated(string _translatedText = "", PopupAction _delegateIfConfirm = null, PopupAction _delegateIfCancel = null)
        {
            // The error is only logged; execution continues and the next line throws if instance
            // is null.
            if (instance == null) Debug.LogError("instance is NULL");
            instance.popupSimple.Display(TypePopup.simplePretranslated, _translatedText, _delegateIfConfirm, _delegateIfCancel);
        }

        /// <summary>
        /// Affiche le popup "Simple" quoi.
        /// </summary>
        /// <param name="_popupLxToTranslate">id langue à traduire</param>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        public static void DisplaySimple(string _popupLxToTranslate = "", PopupAction _delegateIfConfirm = null,
            PopupAction _delegateIfCancel = null)
        {
            if (instance == null) Debug.LogError("instance is NULL");
            instance.popupSimple.Display(TypePopup.simple, _popupLxToTranslate, _delegateIfConfirm, _delegateIfCancel);
        }

        /// <summary>
        /// Affiche le popup de yesNo
        /// </summary>
        /// <param name="_popupType">type de popup</param>
        /// <param name="_overrideText">texte custom pourla déscription du popup</param>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        /// <param name="_loc">localisation du popup</param>
        public static void DisplayYesNo(TypePopup _popupType, string _overrideText = "", PopupAction _delegateIfConfirm = null, PopupAction _delegateIfCancel = null, LocationProperty _loc = 0)
        {
            if (instance == null) Debug.LogError("instance is NULL");
            instance.popupYesNo.Display(_popupType, _overrideText, _delegateIfConfirm, _delegateIfCancel, _loc);
        }

        /// <summary>
        /// Affiche le popup "Impossible" selon le type de popup
        /// </summary>
        /// <param name="_popupType">type de popup</param>
        /// <param name="_overrideText">texte custom pour la déscription du popup</param>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        public static void DisplayImpossible(TypePopup _popupType, string _overrideText = "",
            PopupAction _delegateIfConfirm = null, PopupAction _delegateIfCancel = null)
        {
            if (instance == null) Debug.LogError("instance is NULL");
            instance.popupImpossible.Display(_popupType, _overrideText, _delegateIfConfirm, _delegateIfCancel);
        }

        /// <summary>
        /// Affiche le popup "Avenir uniquement" dont les datas sont prédéfinies pour le type "indispoVersion"
        /// </summary>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        public static void DisplayFutureOnlyPopup(PopupAction _delegateIfConfirm = null, PopupAction _delegateIfCancel = null)
        {
            // No null check is made here, unlike the other Display methods.
            instance.popupIndispo.Display(TypePopup.indispoVersion, "", _delegateIfConfirm, _delegateIfCancel);
        }

        /// <summary>
        /// Affiche le popupIndispo avenir only selon le type de popup
        /// </summary>
        /// <param name="_popupType">type de popup</param>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        public static void DisplayFutureOnlyPopup(TypePopup _popupType, PopupAction _delegateIfConfirm = null,
            PopupAction _delegateIfCancel = null)
        {
            // The override text is always empty, so the indispo popup relies on the data
            // predefined for the given type.
            instance.popupIndispo.Display(_popupType, "", _delegateIfConfirm, _delegateIfCancel);
        }

        public static void DisplayMapping(TypePopup _popupType, string _overrideText = "", PopupAction _delegateIfConfirm = null)
        {
            if (instance == null)
                Debug.LogError("instance is NULL");
            instance.popupMapping.Display(_popupType, _overrideText, _delegateIfConfirm, null);
        }

        /// <summary>
        /// Affiche le popup de la barre d'alertes
        /// </summary>
        /// <param name="_popupType">type de popup</param>
        public static void DisplayQuickManagerPopup(TypePopup _popupType)
        {
            if (instance == null)
                Debug.LogError("instance is NULL");
            // Only the alertsManager type is shown; any other type is silently ignored.
            if (_popupType == TypePopup.alertsManager)
                instance.popupAlertsBar.Display(_popupType, "", null, null);
        }


        // CONCERNE LES APPARITIONS ET DISPARITIONS DE POPUPS ------------------------------------------------------------------

        /// <summary>
        /// Méthode générique qui affiche le popUp approprié de warning à valider
        /// </summary>
        /// <param name="_popupType">type de popup</param>
        /// <param name="_overrideText">texte custom pour la déscription du popup</param>
        /// <param name="_delegateIfConfirm">action en cas de confirmation</param>
        /// <param name="_delegateIfCancel">action en cas d'annulation</param>
        public static void DisplayWarning(TypePopup _popupType, string _overrideText = "",
            PopupAction _delegateIfConfirm = null, PopupAction _delegateIfCancel = null)
        {
            if (instance == null)
                Debug.LogError("instance is NULL");

            Popup l_Popup;
            // Types with a dedicated popup are routed to it; every other type, including ones
            // added later, falls back to the generic warning popup.
            switch (_popupType)
            {
                case TypePopup.onBoarding:
                    l_Popup = instance.popupOnBoarding;
                    break;

                case TypePopup.rewatchSeries:
                    l_Popup = instance.popupRewatchSeries;
                    break;

                case TypePopup.intentionNote:
                    l_Popup = instance.popupIntentionNote;
                    break;

                case TypePopup.createOrImportProfile:
                    l_Popup = instance.popupCreateOrImportProfile;
                    break;
                case TypePopup.importProfile:
                    l_Popup = instance.popupImportProfile;
                    break;
                case TypePopup.createProfile:
                    l_Popup = instance.popupCreateProfile;
                    break;
                case TypePopup.playStoryFirst:
                    l_Popup = instance.popupPlayStoryFirst;
                    break;

                default:
                    l_Popup = instance.popupWarning;
                    break;
            }
            l_Popup.Display(_popupType, _overrideText, _delegateIfConfirm, _delegateIfCancel);
        }


        // DISPARITION DES POPUPS -------------------------------------------------------------------------------------

        public static void RAZ_FromRestart()
        {
            // Called during restart even when no manager exists; with no instance there are no
            // pending coroutines to stop.
            if (!instance)
                return;
            foreach (Coroutine l_delayedPopupsCC in instance.delayedPopupsCCs)
            {
                if (l_delayedPopupsCC != null)
                    instance.StopCoroutine(l_delayedPopupsCC);
            }

            // Stopped coroutines are removed using the same rule StackDelayedPopup applies before
            // adding, keeping the list limited to handles that can still be stopped.
            instance.delayedPopupsCCs.RemoveAll(x => x.Equals(null));
        }

        public static void HideCurrent(bool _direct = false)
        {
            if (instance == null)
            {
                // A missing instance is tolerated without logging when a QuickScene is present;
                // otherwise the error is logged and the call still runs, so it throws on the null
                // instance.
                if (QuickScene.instance != null)
                    return;
                Debug.LogError("instance is NULL - SystemWorldCanvas non instancié?");
            }
            instance.Private_HideCurrent(_direct);
        }

        public static void CancelCurrent()
        {
            if (instance == null)
            {
                if (QuickScene.instance != null)
                    return;
                Debug.LogError("instance is NULL - SystemWorldCanvas non instancié?");
            }
            instance.Private_CancelCurrent();
        }

        public static bool IsTherePopupActivated(bool _excludeDisappearing = false)
        {
            // During application quit the manager may already be destroyed, so false is returned
            // before the instance is touched.
            if (VarG.isQuittingApplication)
            {
                return false;
            }
            if (instance == null)
            {
                // With a QuickScene running, no popup is reported as active.
                if (QuickScene.instance != null)
                    return false;
                Debug.LogError("instance is NULL - SystemWorldCanvas non instancié?");
            }
            return instance.Private_IsTherePopupActivated(_excludeDisappearing);
        }

        public static bool IsTherePopupAnimating()
        {
            if (instance == null)
            {
                // With a QuickScene running, no popup is reported as animating.
                if (QuickScene.instance != null)
                    return false;
                Debug.LogError("instance is NULL - SystemWorldCanvas non instancié?");
            }
            return instance.Private_IsTherePopupAnimating();
        }

        /// <summary>
        /// Renvoie le type du premier popup activé
        /// </summary>
        public static TypePopup HasPopupActivated()
        {
            // FirstOrDefault returns the default TypePopup value when no popup is activated, so
            // that value cannot be told apart from a real popup of that type.
            return instance.listePopups.Where(_pp => _pp.activated).Select(_pp => _pp.typePopup).FirstOrDefault();
        }

        /// <summary>
        /// Only popups registered in listePopups are considered; a Popup field not listed there is
        /// never hidden, cancelled or reported as open.
        /// </summary>
        private void Private_HideCurrent(bool _direct = false)
        {
            foreach (Popup l_popup in instance.listePopups)
            {
                // Each activated popup is hidden with no confirm callback, so neither its confirm
                // nor its cancel action is expected to run, unlike Private_CancelCurrent.
                if (l_popup.activated)
                    l_popup.Hide(null, _direct, false);
            }
        }

        private void Private_CancelCurrent()
        {
            foreach (Popup l_popup in instance.listePopups)
            {
                // Cancel is called on every activated popup, so several cancel actions can run in
                // one call in list order.
                if (l_popup.activated)
                    l_popup.Cancel();
            }
        }

        private bool Private_IsTherePopupActivated(bool _excludeDisappearing = false)
        {
            foreach (Popup l_popup in instance.listePopups)
            {
                if (_excludeDisappearing)
                {
                    // With _excludeDisappearing set, a popup already in its Closing animation no
                    // longer counts as open.
                    if (l_popup.activated && l_popup.status != OpenCloseStatus.Closing)
                        return true;
                }
                else if (l_popup.activated)
                {
                    return true;
                }
            }
            return false;
        }

        private bool Private_IsTherePopupAnimating()
        {
            // Opening and Closing are both counted, so this stays true for the whole show or hide
            // animation even when no popup is activated.
            return instance.listePopups.Any(_pp => _pp.status == OpenCloseStatus.Opening || _pp.status == OpenCloseStatus.Closing);
        }
    }
}
