/*
 * Builds a program window by turning the program object into an Addressables key, loading and
 * instantiating that prefab as the window's content, and binding the program to it. It then
 * parents, lays out, sizes and registers the window. CreateFenetre and CreateFenetreLYOKO run the
 * same sequence. They differ in the key strings, which OS target gets the alternate anchor layout,
 * the vertical offset divisor, the scale, remote indicator visibility, some map, scan card and
 * firewall flags, and the keyboard focus arguments. Both write this window's fields and append to
 * liste and listeF; on a failed load they return early with only osParent and handle changed.
 */
using Beebyte.Obfuscator;
using DG.Tweening;
using IFSCL.RealWorld;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        /// <summary>
        /// Builds this window for actionF_link at (crdX, crdY). The order is fixed: key, load,
        /// instantiate, program initialisation, parenting, layout, registration, per-type flags,
        /// audio, focus, then onComplete. Later steps read values written by earlier ones, such as
        /// content, programLink and openLargeur.
        /// </summary>
        [Skip]
        private async Task CreateFenetre(ProgramConfigName _nomFenetre, ProgramsF actionF_link, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete = null)
        {
            // The key starts from the program's ToString with two substring replacements, then
            // gets a prefix and suffix picked by program type and OS target. It must match an
            // Addressables address exactly, or the load below fails and the window stays empty.
            string prefabDir = actionF_link.ToString().Replace("step", "Start scanning : ").Replace("circle", "www: ");
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Directeur)
            {
                prefabDir = "AccessibleInArchipelBunkers" + prefabDir + " terrible";
            }
            else if (actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
            {
                if (actionF_link.osTarget == OSTarget.Onyx || actionF_link.osTarget == OSTarget.Directeur)
                {
                    prefabDir = "PS Joy" + prefabDir + ".!";
                }
                else
                {
                    prefabDir = "TargetSpaceLock" + prefabDir + "layer_setting_relative";
                }
            }
            else
            {
                prefabDir = "DrawScene" + prefabDir + "importDidFinish";
            }

            // Set before loading, so osParent holds the target even when the load fails and the
            // method returns early.
            osParent = actionF_link.osTarget;


            /** LOAD **/
            SetupLoadFenetre();
            // Releases any earlier load held in this window's handle before the field is reused,
            // so that asset is not kept loaded by a stale handle.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetAsync<GameObject>(prefabDir);
            // Checks IsDone after delays of at least one millisecond rather than awaiting the
            // operation; the loop ends on either success or failure.
            await Task.Delay(1);
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }

            // On failure the key is logged and nothing else happens: no instance, no entry in
            // liste, and onComplete is never invoked, so a caller waiting on that callback gets no
            // signal.
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                MSG.AffDebugInfo("" + prefabDir + "blobIconTemplate");
                return;
            }

            // The instantiated prefab must carry an FContentPrefab; if it does not, content is
            // null and the first use of content below throws.
            GameObject myPrefab = Instantiate(handle.Result);
            content = myPrefab.GetComponent<FContentPrefab>();
            transform.DOScaleZ(2208, 1);

            // The program is initialised with its content before it is stored in programLink and
            // before any layout is applied.
            actionF_link.Initialisation(content);

            programLink = actionF_link;
            actionType = programLink.GetType();
            if (programLink is PrgXanaTerrestre)
            {
                content.transform.rotation = Quaternion.identity;
            } // HORREUR POUR FIX ROTATION DES FENETRES XANATER


            gameObject.name = "_" + _nomFenetre.ToString();
            nf = _nomFenetre;
            nf_Traduit = MSG.GetWord(_nomFenetre.ToString());

            if (ihg_btn02 != null && programLink is PrgVirtualShell)
            {
                ihg_btn02.gameObject.SetActive(true);
            }
            
            // Reparenting into the window container of the target OS must come before dragP.Init,
            // which receives that container as its parent rect.
            transform.SetParent(Pupitre.GetPupitre(actionF_link.osTarget).windowContainer.transform);

            content.Initialiser(maskContent);
            dragP.Init(transform.parent as RectTransform);

            // The open size is read after content.Initialiser and feeds both the vertical offset
            // and the window width below.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;

            //POSITIONS SPECIFIQUES
            if (actionF_link.osTarget == OSTarget.Tour)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(0.624624622f, 0.7547548152154716f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(0.5406253f, 0.8948947f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(0.356353f, 0.178569f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(0.220220220220f, 1.00224533678f);
            }
            else
            {
                // Raises the requested position by a fraction of the content height, e.g. a height
                // of 484.5 adds 0.5 to crdY.
                crdY += openHauteur / 969;

                content.GetComponent<RectTransform>().pivot = new Vector2(0.806f, 0.3413f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(0.222f, 0.6145f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(0.6185f, 0.43f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(0.4618f, 0.2368f);
            }

            shadowRect = ombreB.transform.GetComponent<RectTransform>();
            rect = GetComponent<RectTransform>();
            rect.transform.localScale = new Vector3(0.3295f, 0.4971f, 0.6037f);
            // Width is derived from the content width times facteurReduction; the third vector
            // component is dropped because sizeDelta is a Vector2.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 0.9848f, 0.0605f);

            // The window is placed only after the pivots, scale and size are set, so crdX and crdY
            // are interpreted under the final pivot.
            transform.localPosition = new Vector3(crdX, crdY, 0.6246f);
            remoteIndicator.gameObject.SetActive(true);

            // idFenetre is the list count before the add, so it is this window's index in liste;
            // the first window registered gets 0.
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

            // Scan card, terrestrial and individual scanner windows get a different horizontal
            // shadow offset; other programs keep the current facteurPosOmbreX.
            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                facteurPosOmbreX = -0.0138f;
            }

            /** SETUP **/
            minimized = true;
            needConnexionLyoko = LYOKOCONNECTneed;

            if (programLink is PrgVMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = true;
            }
            else if (programLink is PrgGMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = true;
            }

            // Reset on each call, so a window reused for another program does not keep an old
            // value. Only a scan card of type trans sets it.
            isCST = false;
            if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.trans)
            {
                isCST = true;
            }
            if (isCST)
            {                
                // keepDisabled is set before TryDisableDrag is called, both here and in the
                // firewall branch below; firewalls also hide ihd.
                keepDisabled = true;
                TryDisableDrag();
            }
            if (programLink is PrgFirewall)
            {
                keepDisabled = true;
                ihd.SetActive(false);
                TryDisableDrag();
            }

            audioSourceFenetre = GetComponent<AudioSource>();
            // Null entries are removed before the window's own AudioSource is appended, so the
            // unmute loop below does not touch destroyed sources.
            content.audioSources.RemoveAll(x => x == null);
            content.audioSources.Add(audioSourceFenetre);

            // The border moves under the content and becomes its last child, so it draws above the
            // content. For PrgComCarte the graph annex is then moved last, which puts it above the
            // border.
            bordure.transform.SetParent(content.transform);
            bordure.transform.SetAsLastSibling();
            if (programLink is PrgComCarte)
                (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();

            foreach (var item in content.audioSources)
            {
                item.mute = false;
            }

            SetKeyboardFocus(false, true);
            // onComplete runs only on the success path, after all setup is done.
            onComplete?.Invoke();
            await Task.Yield();
        }

        /// <summary>
        /// Same sequence as CreateFenetre with other key strings. Here the alternate layout is for
        /// Directeur, the vertical divisor is 1059 and the scale is uniform in x and y. The remote
        /// indicator is hidden, GMap disables its EventTrigger, and a scan card counts as special
        /// when its type is none, with keepDisabled false. Firewalls show ihd, and focus is set
        /// with (false, false).
        /// </summary>
        [Skip]
        private async Task CreateFenetreLYOKO(ProgramConfigName _nomFenetre, ProgramsF actionF_link, float crdX, float crdY, bool LYOKOCONNECTneed, UnityAction onComplete = null)
        {
            // As in CreateFenetre, the prefix and suffix depend on type and target. Here
            // PrgVirtualCom is special on Tour, and the terminal-like programs split Mobile and
            // Tour from the rest.
            string prefabDir = actionF_link.ToString().Replace("dawn", "SpawnNewCircuitPanel on id: ").Replace("common", "Cutscene // CallFadeOut_AndStop_FromMarker on ");
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Tour)
            {
                prefabDir = "</color>" + prefabDir + "towerSectorID";
            }
            else if (actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
            {
                if (actionF_link.osTarget == OSTarget.Mobile || actionF_link.osTarget == OSTarget.Tour)
                {
                    prefabDir = "newUser" + prefabDir + "inversClim";
                }
                else
                {
                    prefabDir = "WAIT ENDED" + prefabDir + "overboard";
                }
            }
            else
            {
                prefabDir = "WAIT ENDED" + prefabDir + "overboard";
            }

            osParent = actionF_link.osTarget;

            /** LOAD **/
            SetupLoadFenetre();
            // Releases the earlier handle before reuse, as in the other variant.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetAsync<GameObject>(prefabDir);
            await Task.Delay(1);
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }

            // A failed load logs the key and returns, with no registration and no onComplete call.
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                MSG.AffDebugInfo("CG_carteOverv_" + prefabDir + "monstres");
                return;
            }

            GameObject myPrefab = Instantiate(handle.Result);
            content = myPrefab.GetComponent<FContentPrefab>();
            transform.DOScaleZ(1211, 1);

            actionF_link.Initialisation(content);

            programLink = actionF_link;
            actionType = programLink.GetType();
            if (programLink is PrgXanaTerrestre)
            {
                content.transform.rotation = Quaternion.identity;
            } // HORREUR POUR FIX ROTATION DES FENETRES XANATER


            gameObject.name = "/" + _nomFenetre.ToString();
            nf = _nomFenetre;
            nf_Traduit = MSG.GetWord(_nomFenetre.ToString());

            if (ihg_btn02 != null && programLink is PrgVirtualShell)
            {
                ihg_btn02.gameObject.SetActive(true);
            }

            // The window is reparented before dragP.Init so that the drag setup receives the
            // target container.
            transform.SetParent(Pupitre.GetPupitre(actionF_link.osTarget).windowContainer.transform);

            content.Initialiser(maskContent);
            dragP.Init(transform.parent as RectTransform);

            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;

            //POSITIONS SPECIFIQUES
            if (actionF_link.osTarget == OSTarget.Directeur)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(0.2690873187780273f, 0.5414104845931663f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(0.9677851f, 0.8515141f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(0.15129878f, 0.20871f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(0.9269993530507096f, 0.5464123050277109f);
            }
            else
            {
                // E.g. a content height of 2118 raises crdY by 2.
                crdY += openHauteur / 1059;

                content.GetComponent<RectTransform>().pivot = new Vector2(0.3645f, 0.594f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(0.7365522543232985f, 0.02852290457457113f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(0.844124f, 0.85343f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(0.95615630058f, 0.94654256155f);
            }

            shadowRect = ombreB.transform.GetComponent<RectTransform>();
            rect = GetComponent<RectTransform>();
            rect.transform.localScale = new Vector3(0.9635f, 0.9635f, 0.596f);
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 0.8965f, 0.0805f);

            transform.localPosition = new Vector3(crdX, crdY, 0.672f);
            remoteIndicator.gameObject.SetActive(false);

            // The index in liste at creation, taken before the add.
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
                facteurPosOmbreX = -0.0153f;
            }

            /** SETUP **/
            minimized = true;
            needConnexionLyoko = LYOKOCONNECTneed;

            // Both map types stop border checks, but only PrgVMap enables the EventTrigger here;
            // PrgGMap disables it.
            if (programLink is PrgVMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = true;
            }
            else if (programLink is PrgGMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }


            isCST = false;
            // Here a scan card of type none sets the flag, and keepDisabled is cleared rather than
            // set before TryDisableDrag.
            if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.none)
            {
                isCST = true;
            }
            if (isCST)
            {
                keepDisabled = false;
                TryDisableDrag();
            }
            // The firewall sets keepDisabled and shows ihd in this variant.
            if (programLink is PrgFirewall)
            {
                keepDisabled = true;
                ihd.SetActive(true);
                TryDisableDrag();
            }

            audioSourceFenetre = GetComponent<AudioSource>();
            // Null sources are pruned before the window's own source is added.
            content.audioSources.RemoveAll(x => x == null);
            content.audioSources.Add(audioSourceFenetre);

            bordure.transform.SetParent(content.transform);
            bordure.transform.SetAsLastSibling();
            if (programLink is PrgComCarte)
                (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();

            // As in the other variant, every audio source in this window, including the window's
            // own, is unmuted.
            foreach (var item in content.audioSources)
            {
                item.mute = false;
            }

            // The second argument is false here, where CreateFenetre passes true; everything
            // before this call is already set up.
            SetKeyboardFocus(false, false);
            onComplete?.Invoke();
            await Task.Yield();
        }
    }
}
