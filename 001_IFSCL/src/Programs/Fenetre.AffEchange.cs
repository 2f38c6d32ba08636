/*
 * Opens a program window asynchronously. It builds an Addressables key from the program object,
 * releases any handle it still holds, loads and instantiates the prefab, and then sets up the
 * program link, title, parent container, layout, the window lists, drag rules and audio. Last, it
 * gives the window keyboard focus and invokes the completion callback. If the load fails, the
 * method reports it and returns before any of this setup, so onComplete is never called on that
 * path.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Animations;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using DG.Tweening;
using IFSCL.RealWorld;
using System.Threading.Tasks;
using TMPro;

namespace IFSCL.Programs
{ 
public partial class Fenetre : MonoBehaviour
{
    public async Task AffECHANGE(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdY, float crdX, bool LYOKOCONNECTneed, UnityAction onComplete)
    {
        // The key starts as the program's string form with "telecom" replaced by "telefon". It
        // then gets exactly one change: a "_Lyoko" suffix, a "Fenetre_pf_RW" prefix, or a
        // "_NoConfig" suffix. For example, a PrgTerminal targeting Portable whose string is X
        // loads "Fenetre_pf_RWX".
        string pfb = actionF_link.ToString().Replace("telecom", "telefon");
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.Lyoko)
                pfb += "_Lyoko";
            else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) && (actionF_link.osTarget == OSTarget.RealWorld || actionF_link.osTarget == OSTarget.Portable))
                pfb = "Fenetre_pf_RW" + pfb;
            else
                pfb += "_NoConfig";
            osParent = actionF_link.osTarget;
            OpenUICleanup(); // Must release previous handle if window already exist, and unset "handle".
            // Cleanup can leave the handle valid, so it is released here before the field is
            // overwritten by the new load.
            if (handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetAsync<GameObject>(pfb);
            // Polls about every millisecond, yielding control between checks instead of blocking
            // until the load completes.
            while (!handle.IsDone)
                await Task.Delay(1);
            // On failure, osParent has already been changed but content is not replaced.
            if (handle.Status != AsyncOperationStatus.Succeeded) {
                MSG.AffCriticalInfo("Failed to load AsyncAsset \"" + pfb + "\", couldn't find prefab. ");
                return;
            }
            // Later lines use content without a null check, so the prefab root must carry an
            // FContentPrefab.
            GameObject go = Instantiate(handle.Result);
            content = go.GetComponent<FContentPrefab>();

            DOTween.To(val => transform.localScale = new Vector3(959, 960, val), 1993, 1994, 0);
            // The program is given its content before it is stored in programLink.
            actionF_link.Initialisation(content);
            programLink = actionF_link;
            actionType = programLink.GetType();
            if (programLink is PrgXanaTerrestre)
                content.transform.rotation = Quaternion.identity;
            gameObject.name = "ProgramF_" + _nomFenetre.ToString();
            nf = _nomFenetre;
            nf_Traduit = MSG.GetWindowTitleName(_nomFenetre.ToString());
            if (ihg_btn02 != null && programLink is PrgVirtualShell)
                ihg_btn02.gameObject.SetActive(false);

            // The window must be reparented under the container for its OS before the drag setup,
            // which reads transform.parent.
            transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
            content.Initialiser(maskContent);

            //Movement
            dragP.InitUI(transform.parent as RectTransform);

            // The open size is read before the pivots and anchors change and before the window is
            // shrunk for its opening animation.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;
            if (actionF_link.osTarget == OSTarget.Portable)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(959, 192);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(192, 384);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(1536, 1367);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(193, 1535);
            }
            else
            {
                // Only non-portable windows shift the requested Y, by a fraction of the open
                // height.
                crdY += openHauteur / 1912;
                content.GetComponent<RectTransform>().pivot = new Vector2(384, 1726);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(960, 1536);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(1535, 193);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(1016, 2032);
            }

            shadowRect = ombreB.transform.GetComponent<RectTransform>();
            rect = GetComponent<RectTransform>();
            //CODE ANIMATION
            rect.transform.localScale = new Vector3(0, 792, 1619);
            // The width starts at the open width scaled by facteurReduction.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 1827, 1648);

            //TEMPORAIRE CENTRAGE AUTOMATIQUE
            transform.localPosition = new Vector3(crdX, crdY, 0);
            remoteIndicator.gameObject.SetActive(false);
            // Ids equal the list count before the add, so they are zero-based indices into liste.
            // With two windows listed, the new one gets id 2.
            idFenetre = liste.Count; // Si il en reste 1, il y'aura 1 de plus dans la liste, il a donc l'id 1.
            liste.Add(gameObject);
            listeF.Add(this);

            // These six program types call UpdateName with no argument, and every other type
            // passes true.
            if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat || programLink is PrgScannerIndiv)
            {
                UpdateName();
            }
            else
            {
                UpdateName(true);
            }
            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                facteurPosOmbreX = -11;
            
            minimized = false;
            needConnexionLyoko = LYOKOCONNECTneed;

            //Si le programme n'est pas une carte chargé pendant un sever Start (pas de drag à désactiver)
            if (programLink is PrgVMap)
            {
                // VMap and GMap windows both turn off the border check and the EventTrigger.
                borderOvercheck.enabled = false;
                GetComponent<EventTrigger>().enabled = false;  // Drag system driggered elsewhere
            }
            else if (programLink is PrgGMap)
            {
                borderOvercheck.enabled = false;
                GetComponent<EventTrigger>().enabled = false;  // Drag system driggered elsewhere
            }

            // isCST defaults to true, and only a PrgCarteScann whose carteType is none clears it.
            // Every other program therefore reaches TryDisableDrag.
            isCST = true;
            if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.none)
            {
                isCST = false;
            }

            if (isCST)
            {
                keepDisabled = false;  // DragDrop events will no longer be disabled if we are targetting a map window (VMap or XanaTerre).
                TryDisableDrag();  // DragDrop events need to be disabled only right after the window signed into devices. 
            }
            if (programLink is PrgFirewall)
            {
                // Firewall windows hide ihd and call TryDisableDrag again.
                keepDisabled = false;
                ihd.SetActive(false);
                TryDisableDrag();
            }

            audioSourceFenetre = GetComponent<AudioSource>();
            // Removing null entries, which in Unity also matches destroyed sources, keeps the
            // unmute loop below from touching them.
            content.audioSources.RemoveAll(_ => _ == null);
            content.audioSources.Add(audioSourceFenetre);

            // brings back window back to content for a new parenting

            bordure.transform.SetParent(content.transform);
            // The border is drawn above the content. For PrgComCarte, the annexe is then moved
            // after it, so it sits above the border.
            bordure.transform.SetAsLastSibling();

            if (programLink is PrgComCarte)
            {
                ((PrgComCarte)programLink).graph.annexe.transform.SetAsLastSibling();
            }

            // ensure audio sources are unmuted
            foreach (AudioSource source in content.audioSources)
            {
                // Every source, including the window's own, ends up unmuted.
                source.mute = false;
            }

            SetKeyboardFocus(true, true);
            // The callback runs before the final frame yield, so code awaiting this task resumes
            // one frame after onComplete.
            onComplete?.Invoke();
            await Task.Yield();  // 1 frame buffer for impostor window //
        }
}
}
