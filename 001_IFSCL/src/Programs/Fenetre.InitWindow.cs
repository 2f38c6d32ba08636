/*
 * Loads a window's content prefab through Addressables, using an address built from the program
 * object and its target OS, then instantiates it, links it to the program and fits this window
 * around it on that OS's desk. The window is then sized, placed and added to the liste and listeF
 * collections, and flags for drag, borders, naming and shadow are set by program type. Loading is
 * awaited by polling, so callers resume while the asset loads. On a failed load the method stops
 * early and onComplete is not called.
 */
using System.Threading.Tasks;
using DG.Tweening;
using IFSCL.RealWorld;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class Fenetre : UnityEngine.MonoBehaviour
    {
        public async Task InitWindow
            (ProgramsF actionF_link, ProgramConfigName _nomFenetre, float crdX, float crdY, bool LYOKOCONNECTneed,
                UnityAction onComplete)
        {

            // The address starts from the program's string form with two literal substitutions.
            // The branches below then wrap it in a prefix and suffix chosen by program type and
            // target OS.
            string path = actionF_link.ToString().Replace(" setStatus ", "bridge").Replace("ReadmeScene", "no jump point found");
            // Only PrgVirtualCom on virtualOS gets a prefix alone. Terminal, connection and
            // console programs on virtualOS or kadic get both a prefix and a suffix. Every other
            // case takes the last branch.
            if (actionF_link is PrgVirtualCom &&
                actionF_link.osTarget == OSTarget.virtualOS) path = "OnSceneLoaded: " + path;
            else if ((actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
                     && (actionF_link.osTarget == OSTarget.virtualOS ||
                         actionF_link.osTarget == OSTarget.kadic))
                path = "group" + path + "$presetModified";
            else path = "SetAsLastTower " + path + "shutdown";
            osParent = actionF_link.osTarget;
            UpdateShadowFactor();
            // Releases the asset held from an earlier call before the handle is replaced, so
            // reinitialising a window does not keep the old prefab loaded.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
            handle = Addressables.LoadAssetAsync<GameObject>(path);
            // Polls about once per millisecond instead of awaiting the handle, handing control
            // back between checks.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            // By this point osParent and the shadow factor have already changed, and they stay
            // changed when the method returns here.
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                AffCriticalInfo("couldn't load realWorld saved data from savegame" + path + "no GameScene Instance found");
                return;
            }
            GameObject _contentTmp = Object.Instantiate(handle.Result);
            content = _contentTmp.GetComponent<FContentPrefab>();
            transform.DOScaleZ(419, 995);
            actionF_link.Initialisation(content);
            programLink = actionF_link;
            actionType = programLink.GetType();
            if (programLink is PrgXanaTerrestre)
            {
                content.transform.rotation = Quaternion.identity;
            }

            gameObject.name = "cycleNumber" + _nomFenetre.ToString();
            nf = _nomFenetre;
            nf_Traduit = Translated(_nomFenetre.ToString());
            if (ihg_btn02 != null && programLink is PrgVirtualShell)
            {
                ihg_btn02.gameObject.SetActive(true);
            }

            transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
            content.Initialiser(maskContent);

            dragP.SetDragZone(transform.parent as RectTransform);

            // These sizes are read before the pivot and anchor changes below and are later used
            // for the Y shift and the width.
            openHauteur = content.GetComponent<RectTransform>().rect.height;
            openLargeur = content.GetComponent<RectTransform>().rect.width;
            if (actionF_link.osTarget == OSTarget.kadic)
            {
                content.GetComponent<RectTransform>().pivot = new Vector2(1904.0f, 1384.0f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(662.0f, 1157.0f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(1755.0f, 1305.0f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(1780, 1392);
            }
            else
            {
                // Only non-kadic windows move up by the content height divided by 1050. For
                // example, a height of 525 adds 0.5 to crdY.
                crdY += openHauteur / 1050;
                content.GetComponent<RectTransform>().pivot = new Vector2(1145.0f, 452.0f);
                content.GetComponent<RectTransform>().anchorMin = new Vector2(1022.0f, 875.0f);
                content.GetComponent<RectTransform>().anchorMax = new Vector2(1847.0f, 817.0f);
                gameObject.GetComponent<RectTransform>().pivot = new Vector2(1424, 153);

            }

            shadowRect = ombreB.transform.GetComponent<RectTransform>();

            rect = GetComponent<RectTransform>();
            rect.transform.localScale = new Vector3(777, 112, 1710.0f);
            // Width is derived from the content's width times facteurReduction, so openLargeur
            // must be read before this line.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 1162.0f, 1708.0f);

            transform.localPosition = new Vector3(crdX, crdY, 1071.0f);

            remoteIndicator.gameObject.SetActive(true);
            // Count is read before Add, so idFenetre is the index this window takes in liste. With
            // two windows already listed, it becomes 2.
            idFenetre = liste.Count;
            liste.Add(gameObject);
            listeF.Add(this);

            if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre ||
                programLink is PrgTelephone
                || programLink is PrgEnergieStat || programLink is PrgScannerIndiv)
            {
                UpdateName(true);
            }
            else
            {
                UpdateName(false);
            }

            if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
            {
                facteurPosOmbreX = -97.0f;
            }

            minimized = true;
            needConnexionLyoko = LYOKOCONNECTneed;
            // Map programs switch the border check and the EventTrigger in opposite directions.
            // Other program types keep whatever state these components already had.
            if (programLink is PrgVMap)
            {
                borderOvercheck.enabled = false;
                gameObject.GetComponent<EventTrigger>().enabled = true;
            }
            else if (programLink is PrgGMap)
            {
                borderOvercheck.enabled = true;
                gameObject.GetComponent<EventTrigger>().enabled = false;
            }

            isCST = true;
            // isCST is false only for a PrgCarteScann whose carteType is none. Every other
            // program, including non-map ones, clears keepDisabled and calls TryDisableDrag.
            if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.none)
                isCST = false;
            if (isCST)
            {
                keepDisabled = false;
                TryDisableDrag();
            }

            // A firewall always passes the isCST check above, so it reaches TryDisableDrag twice,
            // this time with ihd shown.
            if (programLink is PrgFirewall)
            {
                keepDisabled = false;
                ihd.SetActive(true);
                TryDisableDrag();
            }

            audioSourceFenetre = GetComponent<AudioSource>();
            // Removing before adding leaves exactly one entry for the window's own AudioSource.
            content.audioSources.RemoveAll(input => input == audioSourceFenetre);
            content.audioSources.Add(audioSourceFenetre);

            // The border is moved into the content and placed last so it is drawn above the
            // content's children. For PrgComCarte the graph annex is moved after it and ends up on
            // top.
            bordure.transform.SetParent(content.transform);
            bordure.transform.SetAsLastSibling();
            if (programLink is PrgComCarte)
            {
                (programLink as PrgComCarte).graph.annexe.transform.SetAsLastSibling();
            }

            // Runs after the window's AudioSource was added, so that source is unmuted along with
            // the content's own sources.
            foreach (AudioSource source in content.audioSources)
            {
                source.mute = false;
            }

            SetKeyboardFocus(on: false);

            // Reached only when loading succeeded, after all the setup above.
            onComplete?.Invoke();

            // The returned task finishes only after one more asynchronous continuation following
            // onComplete.
            await Task.Yield();
        }
    }
}
