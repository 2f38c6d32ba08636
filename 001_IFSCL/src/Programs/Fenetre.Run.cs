/*
 * Builds a program window at runtime. It turns the program's text and target OS into an
 * Addressables key, then loads and instantiates that prefab as the window's content. It then
 * parents the window under the target OS view, sizes and places it, and adds it to the shared
 * window lists. Last, it applies settings for title, drag, borders and sound that depend on the
 * program type. A failed load reports the key and returns before any of this, so onComplete runs
 * only after a successful setup.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        public async Task Run(ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed, UnityEngine.Events.UnityAction onComplete)
        {
            osParent = actionF_link.osTarget;
            // The asset key is the program's ToString text with two fragments stripped, plus a
            // suffix: "_v" for PrgVirtualCom on virtuel, "_p" for PrgTerminal, PrgConnexionLyoko
            // or PrgConsoleCode on Python or ptidôme, and "_u" otherwise.
            string creationAction = actionF_link.ToString().Replace(" is in celebration mode", "").Replace("Bubble Thought", "_");
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.virtuel) { creationAction += "_v"; }
            else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode) && (actionF_link.osTarget == OSTarget.Python || actionF_link.osTarget == OSTarget.ptidôme)) { creationAction += "_p"; }
            else { creationAction += "_u"; }
            UpdateShadowFactor();

            // If this window already holds a loaded prefab, it is released before the handle is
            // replaced, so the window keeps at most one load alive.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }

            handle = Addressables.LoadAssetAsync<GameObject>(creationAction);

            //WaitUntil ne peut être utilise ici
            while (!handle.IsDone)
                await Task.Yield();

            // On failure, a critical message names the key and the method returns before
            // instantiating, so content, the window lists and onComplete are left untouched.
            if (handle.Status != UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                MSG.AffCriticalInfo("upload fenêtre échoué: " + creationAction);
                return;
            }

            //Déclaration de cet objet pour faire référence à son script content
            GameObject FileObj = Instantiate(handle.Result);

            //Ajout du contenu à cette fenêtre
            content = FileObj.GetComponent<FContentPrefab>();

            transform.DOScaleZ(1f, 1);

            // Initialisation receives the new content before programLink is assigned; every later
            // type check reads programLink.
            actionF_link.Initialisation(content);
            programLink = actionF_link;
            actionType = programLink.GetType();

            if (programLink is PrgXanaTerrestre)
                content.transform.rotation = Quaternion.identity;

            gameObject.name = "Fenêtre" + _nomFenetre.ToString();

            nf = _nomFenetre;
            nf_Traduit = _nomFenetre.ToString().Traduire();

            if (ihg_btn02 != null)
            {
                if (programLink is PrgVirtualShell)
                {
                    ihg_btn02.gameObject.SetActive(false);
                }
            }

            // The window must be reparented before dragP.Init, which receives the new parent
            // RectTransform.
            transform.SetParent(Pupitre.ObtenirVue(actionF_link.osTarget).windowContainer.transform);
            content.Initialiser(maskContent);
            dragP.Init(this.transform.parent as RectTransform);

            // The content size is read after content.Initialiser has run, and it feeds both the
            // vertical offset and the window width below.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;

            if (actionF_link.osTarget == OSTarget.huble)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(128f, 640f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(1044f, 1093f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(66f, 367f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(688f, 584f);
            }
            else
            {
                // Windows not on huble move up by the content height divided by 353; for example,
                // a content 706 high adds 2 to crdY.
                crdY += (openHauteur) / 353f;
                content.GetComponent<RectTransform>().pivot = new Vector2(789.50032f, 1501.6f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(172f, 1651f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(627f, 1509f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(707.5f, 919.1f);
            }

            shadowRect = ombreB.transform.GetComponent<RectTransform>();
            rect = GetComponent<RectTransform>();

            rect.transform.localScale = new Vector3(1f, 1f, 1f);
            // The width is the content width scaled by facteurReduction, and the height is fixed
            // at 334.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 334f, 1050f);

            transform.localPosition = new Vector3(crdX, crdY, 600f);

            remoteIndicator.gameObject.SetActive(false);

            // idFenetre is read before the add, so it equals this window's index in liste; the
            // first window gets 0.
            idFenetre = liste.Count;
            liste.Add(this.gameObject);
            listeF.Add(this);

            // The listed program types get UpdateName(false), and every other type gets
            // UpdateName(true).
            if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre || programLink is PrgTelephone || programLink is PrgEnergieStat
                || programLink is PrgScannerIndiv)
            {
                UpdateName(false);
            }

            else
                UpdateName(true);

            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                facteurPosOmbreX = 55;

            minimized = false;

            needConnexionLyoko = LYOKOCONNECTneed;

            if (programLink is PrgVMap)
            {
                borderOvercheck.enabled = true;
                gameObject.GetComponent<EventTrigger>().enabled = true;
            }
            else if (programLink is PrgGMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }

            isCST = false;

            if (programLink is PrgCarteScann)
            {
                if ((programLink as PrgCarteScann).carteType == CarteScannType.trans)
                    isCST = true;
            }

            // A PrgCarteScann whose carteType is trans sets keepDisabled before TryDisableDrag. A
            // PrgFirewall instead clears keepDisabled, shows ihd, and then calls TryDisableDrag.
            if (isCST)
            {
                keepDisabled = true;
                TryDisableDrag();
            }

            if (programLink is PrgFirewall)
            {
                keepDisabled = false;
                ihd.SetActive(true);
                TryDisableDrag();
            }

            audioSourceFenetre = GetComponent<AudioSource>();
            // Null entries are removed before the window's own AudioSource is appended, so the
            // unmute loop below only touches sources that exist.
            content.audioSources.RemoveAll(x => x == null);
            content.audioSources.Add(audioSourceFenetre);

            // The border is moved inside the content as its last child. For PrgComCarte, the graph
            // annexe is then moved after it and ends up last.
            bordure.transform.SetParent(content.transform);
            bordure.transform.SetAsLastSibling();

            if (programLink is PrgComCarte)
                (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();

            // Every sound is unmuted, including the window's own source added just above.
            foreach (AudioSource audioSource in content.audioSources)
                audioSource.mute = false;

            SetKeyboardFocus(false, true);

            // onComplete runs only after focus has been set, and the returned task finishes after
            // one further yield.
            onComplete?.Invoke();

            await Task.Yield();
        }
    }
}
