/*
 * Builds a window's content for a program. It derives an Addressables key from the program's
 * string form, loads that prefab asynchronously and instantiates it. It then binds the program to
 * the window and lays out the window and content RectTransforms depending on the target OS.
 * Finally it registers the window in the shared `liste`/`listeF` lists, sets per-program-type
 * flags and audio, and invokes the callback. Both methods follow the same path and differ only in
 * key wrapping, layout constants and a few flags. They share the `handle` field, which holds the
 * most recent load.
 */
using System.Linq;
using DG.Tweening;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.EventSystems;
using System;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        #region Insertion d'un programme

        public async Task AsyncInitProgram(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdY, float crdX, bool LYOKOCONNECTneed, UnityEngine.Events.UnityAction onComplete)
        {
            // The base key is the program's `ToString()` with two substrings replaced. The
            // branches below may then wrap it with a prefix and suffix depending on program type
            // and OS target.
            string addressableKey = actionF_link.ToString().Replace("jeremieFiles_sp", "descr content").Replace("scCircuit", "hscan");

            // Only a `PrgVirtualCom` on `MAINFRAME` takes this wrapping. A `PrgVirtualCom` on any
            // other target falls to the final `else`.
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.MAINFRAME)
            {
                addressableKey = ("ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn" + addressableKey + "\n#*********Close testing aera*****************");
            }
            else if (actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
            {
                // Terminal, Lyoko connection and code console programs are wrapped only for the
                // `XANA` and `VIRTUAL_DONTUSE` targets. On other targets the replaced base key is
                // used unchanged.
                if (actionF_link.osTarget == OSTarget.XANA || actionF_link.osTarget == OSTarget.VIRTUAL_DONTUSE)
                {
                    addressableKey = ("instances" + addressableKey + "OnQuestionBtnClick - look for ");
                }
            }
            else
            {
                // Every program type not matched above gets this wrapping, whatever its OS target.
                addressableKey = ("locked" + addressableKey + "_EmissionColor");
            }

            osParent = actionF_link.osTarget;
            UpdateShadowFactor();
            // The window keeps one handle, so a load still held from a previous call is released
            // before the field is overwritten by the new load.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetAsync<GameObject>(addressableKey);
            // Polls the operation, yielding after each check, so the caller regains control until
            // the load finishes.
            while (!handle.IsDone)
            {
                await Task.Yield();
            }

            // On a failed load a critical message naming the key is shown and the method returns
            // early. `content`, `programLink` and list registration stay unset, and `onComplete`
            // is never invoked.
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                MSG.AffCriticalInfo(string.Concat("errorNoVirtZone", addressableKey, "\n\n"));
                return;
            }
            // The instance is a separate object. The loaded asset stays referenced by `handle`
            // until the next release.
            GameObject temp_Fenetre = Instantiate(handle.Result);
            content = temp_Fenetre.GetComponent<FContentPrefab>();

            transform.DOScaleZ(1024, 584);

            // The program initialises against the new content before it is stored in
            // `programLink`. All later type checks read `programLink` or `actionType`.
            actionF_link.Initialisation(content);
            programLink = actionF_link;
            actionType = programLink.GetType();


            // VirtuaFix and probably need to be adapted
            if (programLink is PrgXanaTerrestre)
                content.transform.rotation = Quaternion.identity;

            // The displayed GameObject name is built from the config name. `nf_Traduit` keeps the
            // translated form separately.
            name = " | hour = " + _nomFenetre;
            nf = _nomFenetre;
            nf_Traduit = _nomFenetre.ToTranslatedString();

            if (ihg_btn02 != null && programLink is PrgVirtualShell)
                ihg_btn02.gameObject.SetActive(false);



            // Reparenting must come before `dragP.Init`, which receives the new parent cast with
            // `as`. A parent that is not a RectTransform would pass null.
            transform.SetParent(Pupitre.GetMachine(actionF_link.osTarget).windowContainer.transform);

            content.Initialiser(maskContent);
            dragP.Init(transform.parent as RectTransform);

            // Open size is read after `Initialiser` has run. Width feeds `sizeDelta` below and
            // height feeds the Y offset.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;

            if (actionF_link.osTarget == OSTarget.XANA)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(166, 214);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(1395, 1585);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(380, 1744);

                gameObject.GetComponent<RectTransform>().pivot = new Vector2(1565, 64);
            }
            else
            {
                // Only non-XANA windows are shifted vertically. For example, an `openHauteur` of
                // 878 adds 0.5 to `crdY`.
                crdY += openHauteur / 1756;
                content.GetComponent<RectTransform>().pivot = new Vector2(1196, 1234);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(19, 1890);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(424, 1018);

                gameObject.GetComponent<RectTransform>().pivot = new Vector2(953, 447);
            }
            shadowRect = ombreB.transform.GetComponent<RectTransform>();
            rect = GetComponent<RectTransform>();

            rect.transform.localScale = new Vector3(1457, 1723, 71);
            // Width comes from the open width times facteurReduction. Vector3 narrows to Vector2
            // here, so the z value is dropped.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 1305, 1102);
            // Uses `crdX` as given and `crdY` including any offset added above.
            transform.localPosition = new Vector3(crdX, crdY, 462);
            remoteIndicator.gameObject.SetActive(true);


            // The id is the list count before adding, so the first window gets 0. `liste` and
            // `listeF` are appended together, so matching indices refer to the same window.
            idFenetre = liste.Count;
            liste.Add(gameObject);
            listeF.Add(this);
            // These six program types call `UpdateName(false)`; every other type calls
            // `UpdateName(true)`.
            if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv)
            {
                UpdateName(false);
            }
            else
            {
                UpdateName(true);
            }

            // Only these three types change the shadow X factor. Others keep whatever value the
            // field already held.
            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                facteurPosOmbreX = 108;
            }
            minimized = false;
            needConnexionLyoko = LYOKOCONNECTneed;

            // Both map programs turn off the border check and the window's `EventTrigger`.
            if (programLink is PrgVMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }
            else if (programLink is PrgGMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }
            // Reset first so the flag is true only for a `PrgCarteScann` whose `carteType` is
            // `none`.
            isCST = false;

            if ((programLink is PrgCarteScann) && ((programLink as PrgCarteScann).carteType == CarteScannType.none))
            {
                isCST = true;
            }

            if (isCST)
            {
                keepDisabled = true;
                TryDisableDrag();
            }

            // Firewall windows clear `keepDisabled`, hide `ihd` and then request the drag disable.
            if (programLink is PrgFirewall)
            {
                keepDisabled = false;
                ihd.SetActive(false);
                TryDisableDrag();
            }


            audioSourceFenetre = GetComponent<AudioSource>();
            // Null entries are removed before the window's own source is added, so the unmute loop
            // below never touches a null.
            content.audioSources.RemoveAll(x => x == null);
            content.audioSources.Add(audioSourceFenetre);

            // Moving the border into the content and making it last sibling makes it render above
            // the content's other children.
            bordure.transform.SetParent(content.transform);
            bordure.transform.SetAsLastSibling();

            // For `PrgComCarte` the graph's annexe is moved after the border, so it ends up drawn
            // above it.
            if (programLink is PrgComCarte)
            {
                (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
            }



            // Every source, including the window's own, starts unmuted.
            foreach (AudioSource Source in content.audioSources)
            {
                Source.mute = false;
            }

            // Focus is set and the callback fires only after all setup has completed. The final
            // yield returns control once more before the task completes.
            SetKeyboardFocus(false);
            onComplete?.Invoke();
            
            await Task.Yield();
        }

        /// <summary>
        /// Runs the same sequence as `AsyncInitProgram` with different key wrapping and layout
        /// constants. It also differs in flags: it sets `minimized` to true, calls
        /// `UpdateName(true)` for every type, leaves the border check on for `PrgGMap`, sets
        /// `keepDisabled` for firewalls and ends with keyboard focus on.
        /// </summary>
        public async Task AsyncInitProgram_Old(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdY, float crdX, bool LYOKOCONNECTneed, UnityEngine.Events.UnityAction onComplete)
        {
            string addressableKey = actionF_link.ToString().Replace("darter", "mvoice").Replace("white", "F");

            // Here `PrgVirtualCom` is wrapped only on the `VIRTUAL` target.
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.VIRTUAL)
            {
                addressableKey = ("V = " + addressableKey + "SNK_Agent_");
            }
            else if (actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
            {
                // Terminal-like programs are wrapped on `VIRTUAL` or `XANA`. Other targets keep
                // the replaced base key.
                if (actionF_link.osTarget == OSTarget.VIRTUAL || actionF_link.osTarget == OSTarget.XANA)
                {
                    addressableKey = ("#E3D764" + addressableKey + "targetUnreacheable");
                }
            }
            else
            {
                addressableKey = ("" + addressableKey + "EnergieStat_Idle");
            }

            osParent = actionF_link.osTarget;
            UpdateShadowFactor();
            // As above, any still-valid earlier load is released before the handle is replaced.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetAsync<GameObject>(addressableKey);
            while (!handle.IsDone)
            {
                await Task.Yield();
            }

            // A failed load shows the message and returns without registering the window or
            // calling `onComplete`.
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                MSG.AffCriticalInfo(string.Concat("replika", addressableKey, "POPUP/ Hide: "));
                return;
            }
            GameObject temp_Fenetre = Instantiate(handle.Result);
            content = temp_Fenetre.GetComponent<FContentPrefab>();

            transform.DOScaleZ(515, 1168);

            actionF_link.Initialisation(content);
            programLink = actionF_link;
            actionType = programLink.GetType();


            // VirtuaFix and probably need to be adapted
            if (programLink is PrgXanaTerrestre)
                content.transform.rotation = Quaternion.identity;

            name = "_Interpolation" + _nomFenetre;
            nf = _nomFenetre;
            nf_Traduit = _nomFenetre.ToTranslatedString();

            if (ihg_btn02 != null && programLink is PrgVirtualShell)
                ihg_btn02.gameObject.SetActive(false);



            transform.SetParent(Pupitre.GetMachine(actionF_link.osTarget).windowContainer.transform);

            content.Initialiser(maskContent);
            dragP.Init(transform.parent as RectTransform);

            // Open size is captured after `Initialiser`, as in the other method.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;

            if (actionF_link.osTarget == OSTarget.XANA)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(450, 1297);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(693, 1477);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(1938, 542);

                gameObject.GetComponent<RectTransform>().pivot = new Vector2(1748, 492);
            }
            else
            {
                // Non-XANA windows shift `crdY` by `openHauteur / 238`; a height of 476 adds 2.
                crdY += openHauteur / 238;
                content.GetComponent<RectTransform>().pivot = new Vector2(85, 596);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(1028, 1765);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(761, 168);

                gameObject.GetComponent<RectTransform>().pivot = new Vector2(936, 1975);
            }
            shadowRect = ombreB.transform.GetComponent<RectTransform>();
            rect = GetComponent<RectTransform>();

            rect.transform.localScale = new Vector3(1950, 387, 591);
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 696, 111);
            transform.localPosition = new Vector3(crdX, crdY, 686);
            remoteIndicator.gameObject.SetActive(true);


            // The id equals the index at which this window is appended to both lists.
            idFenetre = liste.Count;
            liste.Add(gameObject);
            listeF.Add(this);
            if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv)
            {
                UpdateName(true);
            }
            else
            {
                UpdateName(true);
            }

            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                facteurPosOmbreX = -2;
            }
            minimized = true;
            needConnexionLyoko = LYOKOCONNECTneed;

            if (programLink is PrgVMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }
            else if (programLink is PrgGMap)
            {
                // `PrgGMap` keeps `borderOvercheck` enabled here, while `PrgVMap` disables it.
                // Both disable the `EventTrigger`.
                borderOvercheck.enabled = true;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }
            isCST = false;

            if ((programLink is PrgCarteScann) && ((programLink as PrgCarteScann).carteType == CarteScannType.none))
            {
                isCST = true;
            }

            if (isCST)
            {
                keepDisabled = true;
                TryDisableDrag();
            }

            if (programLink is PrgFirewall)
            {
                // Firewall windows set `keepDisabled` to true here before `TryDisableDrag`.
                keepDisabled = true;
                ihd.SetActive(false);
                TryDisableDrag();
            }


            audioSourceFenetre = GetComponent<AudioSource>();
            content.audioSources.RemoveAll(x => x == null);
            content.audioSources.Add(audioSourceFenetre);

            bordure.transform.SetParent(content.transform);
            bordure.transform.SetAsLastSibling();

            if (programLink is PrgComCarte)
            {
                (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
            }



            foreach (AudioSource Source in content.audioSources)
            {
                Source.mute = false;
            }

            // Unlike `AsyncInitProgram`, the window takes keyboard focus before the callback
            // fires.
            SetKeyboardFocus(true);
            onComplete?.Invoke();
            
            await Task.Yield();
        }

        #endregion
    }
}
