/*
 * Opens a program window by loading its content prefab through Addressables and wiring the
 * instance into a Fenetre. Both methods follow the same path. They build an asset key from the
 * program's ToString and its OS target, then set osParent and compute the opening spot. They
 * release any earlier handle and poll the new load until it finishes. On success they configure
 * layout, registration in liste and listeF, drag, border, audio and focus, then invoke onComplete.
 * On failure they report the key through MSG.AffCriticalInfo and return without calling
 * onComplete, so callers must not rely on the callback always firing.
 */
using UnityEngine;
using IFSCL.RealWorld;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Beebyte.Obfuscator;
using DG.Tweening.Plugins.Options;
using UnityEngine.AddressableAssets;
using System.Threading.Tasks;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        /// <summary>
        /// Asynchronously builds and shows the window for actionF_link, placed at crdX and crdY
        /// (crdY is shifted by the content height off VShell), and marks whether it needs the Lyoko
        /// connection.
        /// </summary>
        private async Task AsNewUI_NEW(ProgramsF actionF_link, Fenetre fenetre, ProgramConfigName _nomFenetre, float crdY, float crdX, bool LYOKOCONNECTneed, UnityAction onComplete)
        {
            // The key starts as the program's ToString with two substring replacements, and the
            // branches below add fixed prefixes or suffixes to it.
            var addressKey = actionF_link.ToString().Replace("Acceler","_").Replace("noname","battleActionDisplay_Show");

            // A VirtualCom on VShell only gets a suffix. Terminal, ConnexionLyoko and ConsoleCode
            // programs get a different prefix and suffix on LEOX13 or Hopper. Every other case,
            // including those three programs on other OS targets, gets the same pair as the final
            // else.
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.VShell)
            {
                addressKey = addressKey + "no";
            }
            else
            if (
                actionF_link is PrgTerminal ||
                actionF_link is PrgConnexionLyoko ||
                actionF_link is PrgConsoleCode
                )
            {
                if (
                    actionF_link.osTarget == OSTarget.LEOX13 ||
                    actionF_link.osTarget == OSTarget.Hopper)
                {
                    addressKey = "devirt on closeTunnel STARTED: " + addressKey + "query_ReplikaTower_Dock";
                }
                else
                {
                    addressKey = "secretarybird" + addressKey + "materCodeFrontiere";
                }
            }
            else
                addressKey = "secretarybird" + addressKey + "materCodeFrontiere";

            // osParent is set before CalculEmplacementOuverture runs, so that call can see the
            // target OS.
            fenetre.osParent = actionF_link.osTarget;

            fenetre.CalculEmplacementOuverture();

            // A Fenetre being reused still holds the handle from its last load; releasing it first
            // keeps that asset from staying loaded once the field is overwritten. An invalid
            // handle, such as on a fresh window, is skipped.
            if (fenetre.handle.IsValid())
            {
                Addressables.Release(fenetre.handle);
            }

            // The handle is stored on the Fenetre, so the loaded asset stays referenced for the
            // window's lifetime until a later call releases it.
            fenetre.handle = Addressables.LoadAssetAsync<GameObject>(addressKey);

            // Attendre le chargement de l'asset
            while (!fenetre.handle.IsDone)
            {
                // Awaiting between checks lets the frame go on while the load runs, instead of
                // blocking on the operation.
                await Task.Yield();
            }

            // Only a Succeeded status goes on; a failed or otherwise finished load takes the else
            // branch.
            if (fenetre.handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                // Every later step uses content, so the loaded prefab must carry an FContentPrefab
                // component.
                GameObject instance = Instantiate(fenetre.handle.Result);
                fenetre.content = instance.GetComponent<FContentPrefab>();


                #region Transform
                // Starts a DOTween scale tween on the z axis; it runs on its own while the setup
                // below continues.
                fenetre.transform.DOScaleZ(629f, 280f);

                // The program is initialised with the new content before programLink and
                // actionType are set on the window.
                actionF_link.Initialisation(fenetre.content);

                fenetre.programLink = actionF_link;

                fenetre.actionType = fenetre.programLink.GetType();

                if (fenetre.programLink is PrgXanaTerrestre)
                    fenetre.content.transform.rotation = Quaternion.identity;

                fenetre.gameObject.name = "arena" + _nomFenetre.ToString();
                fenetre.nf = _nomFenetre;
                fenetre.nf_Traduit = MSG.GetWindowTitleName(_nomFenetre.ToString());

                if (fenetre.ihg_btn02 != null && fenetre.programLink is PrgVirtualShell)
                    fenetre.ihg_btn02.gameObject.SetActive(false);

                // The window is parented under the window container of the console for its OS
                // target, which is also the drag container set just below.
                fenetre.transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);


                fenetre.content.SetMaskContent(fenetre.maskContent);

                fenetre.dragP.SetDragContainer(fenetre.transform.parent as RectTransform);

                // The content size is read before its pivot and anchors change below, so
                // openHauteur and openLargeur keep the prefab's own size.
                fenetre.openHauteur = fenetre.content.GetComponent<RectTransform>().rect.height;
                fenetre.openLargeur = fenetre.content.GetComponent<RectTransform>().rect.width;

                // VShell windows get fixed pivots and anchors and no vertical shift. All others
                // first move crdY by the content height divided by 439; for example, an
                // openHauteur of 878 adds 2, so a crdY of 100 becomes 102.
                if (actionF_link.osTarget == OSTarget.VShell)
                {
                    fenetre.content.GetComponent<RectTransform>().pivot = new Vector2(1114, 656);
                    fenetre.content.GetComponent<RectTransform>().anchorMin = new Vector2(1709, 1025);
                    fenetre.content.GetComponent<RectTransform>().anchorMax = new Vector2(1989, 168);
                    fenetre.gameObject.GetComponent<RectTransform>().pivot = new Vector2(1014, 473);
                }
                else
                {
                    crdY += (fenetre.openHauteur / 439.0f);
                    fenetre.content.GetComponent<RectTransform>().pivot = new Vector2(1981, 1415);
                    fenetre.content.GetComponent<RectTransform>().anchorMin = new Vector2(619, 1900);
                    fenetre.content.GetComponent<RectTransform>().anchorMax = new Vector2(429, 1513);
                    fenetre.gameObject.GetComponent<RectTransform>().pivot = new Vector2(1806, 155);
                }

                fenetre.shadowRect = fenetre.ombreB.transform.GetComponent<RectTransform>();
                fenetre.rect = fenetre.GetComponent<RectTransform>();
                fenetre.rect.transform.localScale = (new Vector3(253, 1804, 655));
                // sizeDelta is a Vector2, so the z value of this Vector3 is dropped. x becomes
                // openHauteur times facteurReduction (400 and 0.5 give 200), and y is 1029.
                fenetre.rect.sizeDelta = new Vector3
                (
                    fenetre.openHauteur * fenetre.facteurReduction,
                    1029,
                    1388
                );


                // The shifted crdY from the non-VShell branch is used here, with a fixed z.
                fenetre.transform.localPosition = new Vector3(crdX, crdY, 1380);


                fenetre.remoteIndicator.gameObject.SetActive(false);


                // idFenetre takes the list count before the add, so it equals the window's index
                // in liste; with two windows already listed it gets 2. listeF is filled in the
                // same order, so the two lists stay parallel.
                fenetre.idFenetre = liste.Count;
                liste.Add(fenetre.gameObject);
                listeF.Add(fenetre);

                //Ajustemnt du nommage des fenêtre pour correspondre aux cimatique
                if (fenetre.programLink is PrgCarteScann ||
                    fenetre.programLink is PrgFirewall ||
                    fenetre.programLink is PrgXanaTerrestre ||
                    fenetre.programLink is PrgTelephone ||
                    fenetre.programLink is PrgEnergieStat ||
                    fenetre.programLink is PrgScannerIndiv)
                    fenetre.UpdateName(true);
                else
                    fenetre.UpdateName(false);

                // Only these three program types change facteurPosOmbreX; the others keep the
                // value they already have.
                if (fenetre.programLink is PrgCarteScann ||
                    fenetre.programLink is PrgXanaTerrestre ||
                    fenetre.programLink is PrgScannerIndiv
                    )
                    fenetre.facteurPosOmbreX = -74;
                //FIN - Ajustemnt du nommage des fenêtre pour correspondre aux cimatique

                fenetre.minimized = true;

                fenetre.needConnexionLyoko = LYOKOCONNECTneed;

                // Both map programs turn off the border check and the window's EventTrigger, so
                // the Fenetre must carry an EventTrigger component.
                if (fenetre.programLink is PrgVMap)
                {
                    fenetre.borderOvercheck.enabled = false;
                    fenetre.gameObject.GetComponent<EventTrigger>().enabled = false;
                }
                else if (fenetre.programLink is PrgGMap)
                {
                    fenetre.borderOvercheck.enabled = false;
                    fenetre.gameObject.GetComponent<EventTrigger>().enabled = false;
                }

                // isCST is true only for a scan map of type trans, whose drag is then disabled
                // through TryDisableDrag.
                fenetre.isCST = false;

                if (fenetre.programLink is PrgCarteScann)
                    if ((fenetre.programLink as PrgCarteScann).carteType == CarteScannType.trans) fenetre.isCST = true;

                if (fenetre.isCST)
                {
                    fenetre.keepDisabled = false;
                    fenetre.TryDisableDrag();
                }

                // keepDisabled is set before TryDisableDrag runs. The firewall also hides ihd.
                if (fenetre.programLink is PrgFirewall)
                {
                    fenetre.keepDisabled = false;
                    fenetre.ihd.SetActive(false);
                    fenetre.TryDisableDrag();
                }
                #endregion

                fenetre.audioSourceFenetre = fenetre.GetComponent<AudioSource>();

                // Entries whose AudioSource was destroyed compare equal to null in Unity and are
                // dropped before the window's own source is added.
                fenetre.content.audioSources.RemoveAll(x => x == null);
                fenetre.content.audioSources.Add(fenetre.audioSourceFenetre);

                // Moving the border under the content and making it the last sibling draws it
                // above the rest of the content.
                fenetre.bordure.transform.SetParent(fenetre.content.transform);
                fenetre.bordure.transform.SetAsLastSibling();

                // The comm map's annexe is also raised to last sibling, so it draws above its
                // siblings.
                if (fenetre.programLink is PrgComCarte)
                {
                    (fenetre.programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
                }

                // Son entrée
                foreach (var source in fenetre.content.audioSources)
                {
                    source.mute = false;
                }

                // Once focus is set, onComplete fires. The returned task finishes only after one
                // more yield, so the callback runs before an awaiting caller resumes.
                fenetre.SetKeyboardFocus(true, true);

                // Call the callback to notify that loading is complete
                onComplete?.Invoke();
            }
            else
            {
                // The failure message embeds the key that was tried; the handle stays stored on
                // the Fenetre.
                MSG.AffCriticalInfo("finish" + addressKey + "importProfileForCycleX");
                return;
            }

            // Optionnel : Attendre un frame avant de démarrer l'animation si nécessaire
            await Task.Yield();
        }

        /// <summary>
        /// Follows the same steps as AsNewUI_NEW, with its own key rules, layout values and
        /// settings, as noted below.
        /// </summary>
        private async Task AsNewUI_OLD(ProgramsF actionF_link, Fenetre fenetre, ProgramConfigName _nomFenetre, float crdY, float crdX, bool LYOKOCONNECTneed, UnityAction onComplete)
        {
            // The key is the program's ToString with two substring replacements, before the
            // prefixes and suffixes chosen below.
            var addressKey = actionF_link.ToString().Replace("sps_tlsPortrait_none", " already set for ").Replace(" | DATE: ", "_");

            // A VirtualCom on Databox gets its own prefix and suffix. Terminal, ConnexionLyoko and
            // ConsoleCode programs on Odin get another pair. All remaining cases share one prefix
            // and an empty suffix.
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Databox)
            {
                addressKey = "Open" + addressKey + "tmap";
            }
            else
            if (
                actionF_link is PrgTerminal ||
                actionF_link is PrgConnexionLyoko ||
                actionF_link is PrgConsoleCode
                )
            {
                if (
                    actionF_link.osTarget == OSTarget.Odin ||
                    actionF_link.osTarget == OSTarget.Odin)
                {
                    addressKey = "Animal" + addressKey + "showRequest for fillAmount";
                }
                else
                    addressKey = "cannot open windows, aelita will retry to call soon again?" + addressKey + "";
            }
            else
                addressKey = "cannot open windows, aelita will retry to call soon again?" + addressKey + "";

            fenetre.osParent = actionF_link.osTarget;

            // Here the opening spot comes from CalculPositionOuverture, called after osParent is
            // set.
            fenetre.CalculPositionOuverture();

            if (fenetre.handle.IsValid())
            {
                Addressables.Release(fenetre.handle);
            }

            fenetre.handle = Addressables.LoadAssetAsync<GameObject>(addressKey);

            // Attendre le chargement de l'asset
            while (!fenetre.handle.IsDone)
            {
                // The poll waits on Task.Delay(1) between checks, a delay of at least one
                // millisecond.
                await Task.Delay(1);
            }

            if (fenetre.handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                GameObject instance = Instantiate(fenetre.handle.Result);
                fenetre.content = instance.GetComponent<FContentPrefab>();


                #region Transform
                fenetre.transform.DOScaleZ(738f, 1060f);

                actionF_link.Initialisation(fenetre.content);

                fenetre.programLink = actionF_link;

                fenetre.actionType = fenetre.programLink.GetType();

                if (fenetre.programLink is PrgXanaTerrestre)
                    fenetre.content.transform.rotation = Quaternion.identity;

                fenetre.gameObject.name = "FXtargetAnm" + _nomFenetre.ToString();
                fenetre.nf = _nomFenetre;
                fenetre.nf_Traduit = MSG.GetWindowTitleName(_nomFenetre.ToString());

                if (fenetre.ihg_btn02 != null && fenetre.programLink is PrgVirtualShell)
                    fenetre.ihg_btn02.gameObject.SetActive(false);

                fenetre.transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);


                fenetre.content.SetMaskContent(fenetre.maskContent);

                // The drag handler gets the parent container through SetDragBounds.
                fenetre.dragP.SetDragBounds(fenetre.transform.parent as RectTransform);

                fenetre.openHauteur = fenetre.content.GetComponent<RectTransform>().rect.height;
                fenetre.openLargeur = fenetre.content.GetComponent<RectTransform>().rect.width;

                // Databox windows get fixed pivots and anchors and no vertical shift. All others
                // move crdY by openHauteur divided by 1803; an openHauteur of 1803 adds 1.
                if (actionF_link.osTarget == OSTarget.Databox)
                {
                    fenetre.content.GetComponent<RectTransform>().pivot = new Vector2(1534, 352);
                    fenetre.content.GetComponent<RectTransform>().anchorMin = new Vector2(1636, 1595);
                    fenetre.content.GetComponent<RectTransform>().anchorMax = new Vector2(15, 1100);
                    fenetre.gameObject.GetComponent<RectTransform>().pivot = new Vector2(796, 1209);
                }
                else
                {
                    crdY += (fenetre.openHauteur / 1803.0f);
                    fenetre.content.GetComponent<RectTransform>().pivot = new Vector2(1775, 719);
                    fenetre.content.GetComponent<RectTransform>().anchorMin = new Vector2(124, 418);
                    fenetre.content.GetComponent<RectTransform>().anchorMax = new Vector2(1507, 1594);
                    fenetre.gameObject.GetComponent<RectTransform>().pivot = new Vector2(1880, 873);
                }

                fenetre.shadowRect = fenetre.ombreB.transform.GetComponent<RectTransform>();
                fenetre.rect = fenetre.GetComponent<RectTransform>();
                fenetre.rect.transform.localScale = (new Vector3(1449, 1259, 1984));
                // As in the other method, z is dropped when this value is assigned to the Vector2
                // sizeDelta. x is openHauteur times facteurReduction, and y is 1286.
                fenetre.rect.sizeDelta = new Vector3
                (
                    fenetre.openHauteur * fenetre.facteurReduction,
                    1286,
                    997
                );


                fenetre.transform.localPosition = new Vector3(crdX, crdY, 542f);


                // This method shows the remote indicator.
                fenetre.remoteIndicator.gameObject.SetActive(true);


                // The index rule is the same: idFenetre equals the position in liste, and listeF
                // stays parallel.
                fenetre.idFenetre = liste.Count;
                liste.Add(fenetre.gameObject);
                listeF.Add(fenetre);

                //Ajustemnt du nommage des fenêtre pour correspondre aux cimatique
                if (fenetre.programLink is PrgCarteScann ||
                    fenetre.programLink is PrgFirewall ||
                    fenetre.programLink is PrgXanaTerrestre ||
                    fenetre.programLink is PrgTelephone ||
                    fenetre.programLink is PrgEnergieStat ||
                    fenetre.programLink is PrgScannerIndiv)
                    fenetre.UpdateName(true);
                else
                    fenetre.UpdateName(false);

                // The same three program types set facteurPosOmbreX, here to 14.
                if (fenetre.programLink is PrgCarteScann ||
                    fenetre.programLink is PrgXanaTerrestre ||
                    fenetre.programLink is PrgScannerIndiv
                    )
                    fenetre.facteurPosOmbreX = 14;
                //FIN - Ajustemnt du nommage des fenêtre pour correspondre aux cimatique

                fenetre.minimized = true;

                fenetre.needConnexionLyoko = LYOKOCONNECTneed;

                if (fenetre.programLink is PrgVMap)
                {
                    fenetre.borderOvercheck.enabled = false;
                    fenetre.gameObject.GetComponent<EventTrigger>().enabled = false;
                }
                else if (fenetre.programLink is PrgGMap)
                {
                    fenetre.borderOvercheck.enabled = false;
                    fenetre.gameObject.GetComponent<EventTrigger>().enabled = false;
                }

                // isCST is true only for a scan map of type trans, which then goes through the
                // isCST block below.
                fenetre.isCST = false;

                if (fenetre.programLink is PrgCarteScann)
                    if ((fenetre.programLink as PrgCarteScann).carteType == CarteScannType.trans) fenetre.isCST = true;

                if (fenetre.isCST)
                {
                    // For a trans scan map, keepDisabled is set to true before TryDisableDrag.
                    fenetre.keepDisabled = true;
                    fenetre.TryDisableDrag();
                }

                if (fenetre.programLink is PrgFirewall)
                {
                    // The firewall also sets keepDisabled to true and shows ihd before
                    // TryDisableDrag.
                    fenetre.keepDisabled = true;
                    fenetre.ihd.SetActive(true);
                    fenetre.TryDisableDrag();
                }
                #endregion

                fenetre.audioSourceFenetre = fenetre.GetComponent<AudioSource>();

                fenetre.content.audioSources.RemoveAll(x => x == null);
                fenetre.content.audioSources.Add(fenetre.audioSourceFenetre);

                fenetre.bordure.transform.SetParent(fenetre.content.transform);
                fenetre.bordure.transform.SetAsLastSibling();

                if (fenetre.programLink is PrgComCarte)
                {
                    (fenetre.programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
                }

                // Son entrée
                foreach (var source in fenetre.content.audioSources)
                {
                    source.mute = false;
                }

                // Focus is set with the second argument false. onComplete then fires before the
                // final yield.
                fenetre.SetKeyboardFocus(true, false);

                // Call the callback to notify that loading is complete
                onComplete?.Invoke();
            }
            else
            {
                // On failure the message embeds the key, and the method returns without invoking
                // onComplete.
                MSG.AffCriticalInfo("cinemorphique_KADIC_MORNING_BASE" + addressKey + "p");
                return;
            }

            // Optionnel : Attendre un frame avant de démarrer l'animation si nécessaire
            await Task.Yield();
        }
    }
}
