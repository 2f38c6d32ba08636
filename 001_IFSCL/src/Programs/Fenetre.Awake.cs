/*
 * Loads a window's content prefab through Addressables, using an address built from the program
 * object's text form and OS target, then instantiates the prefab and wires it into this window. On
 * success, it links the program to the content, parents the window under the console picked by OS
 * target, and sets pivots, size and position from the content's rect. It then adds the window to
 * liste and listeF and applies per-program-type settings such as the name display, drag locking
 * and audio. onComplete runs only after a successful load; a failed load shows a critical message
 * and leaves the window unconfigured.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        /// <summary>
        /// Finishes only once the asset load ends. crdX and crdY are the requested local position,
        /// and crdY is shifted later for windows pivoted at the top.
        /// </summary>
        async Task AWAKE(ProgramsF actionF_link,ProgramConfigName _nomFenetre,float crdY ,float crdX ,bool LYOKOCONNECTneed ,UnityAction onComplete )
        {
            // Both namespace prefixes are stripped from ToString(). For example,
            // "IFSCL.Programs.PrgTerminal" becomes "Terminal", which leads below to
            // "FTerminalPrefab" or "FTerminal_PcVariantPrefab".
            string prefabAdress = actionF_link.ToString().Replace("IFSCL.Programs.Actions", "").Replace("IFSCL.Programs.Prg", "");

            // A virtual com program with OSTarget.False loads the large variant of its prefab.
            if (actionF_link is PrgVirtualCom && actionF_link.osTarget == OSTarget.False)
            {
                prefabAdress = "F" + prefabAdress + "_LargePrefab";
            }
            else if(actionF_link is PrgTerminal || actionF_link is PrgConnexionLyoko || actionF_link is PrgConsoleCode)
            {
                // Terminal-style programs running on Terminaux or VirtualDesktop load the PC
                // variant of their prefab.
                if (actionF_link.osTarget == OSTarget.Terminaux || actionF_link.osTarget == OSTarget.VirtualDesktop)
                {
                    prefabAdress = "F" + prefabAdress + "_PcVariantPrefab";
                }
                else
                {
                    prefabAdress = "F" + prefabAdress + "Prefab";
                }
            }
            else
            {
                prefabAdress = "F" + prefabAdress + "Prefab";
            }
            
            osParent = actionF_link.osTarget;
         
            UpdateShadowFactor();
         
            // Releases the asset from any earlier load before the handle field is overwritten, so
            // that load is not left held.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            
            handle = Addressables.LoadAssetAsync<GameObject>(prefabAdress);
            
            // Polls until the operation ends, whether it succeeded or failed, so the status check
            // below always sees a finished handle.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // Spawns a copy of the loaded asset; the asset itself stays held by handle until
                // it is released.
                GameObject prefab = Instantiate(handle.Result);
                content = prefab.GetComponent<FContentPrefab>();
                transform.DOScaleZ(1, 0.1f);
            
                //// main lien//////
                actionF_link.Initialisation(content);
                programLink = actionF_link;
                actionType = programLink.GetType();
            
                if (programLink is PrgXanaTerrestre)
                {
                    content.transform.rotation = Quaternion.identity;
                }
            
                gameObject.name = "Fenetre_" + _nomFenetre;
            
                /////// nomfenetre/////////
                nf = _nomFenetre;
                nf_Traduit = MSG.GetWindowTitleName(_nomFenetre.ToString());
            
                if (ihg_btn02 != null)
                {
                    if (programLink is PrgVirtualShell)
                    {
                        ihg_btn02.gameObject.SetActive(false);
                    }
                }
                ;
                
                // The window must be parented here because dragP.Init below reads
                // transform.parent.
                transform.SetParent(Pupitre.GetByOS(actionF_link.osTarget).windowContainer.transform);
            
                content.Initialiser(maskContent);
                dragP.Init(transform.parent as RectTransform);
            
                //////// presetpositionagain//////////
                openHauteur = content.GetComponent<RectTransform>().rect.height;
                openLargeur = content.GetComponent<RectTransform>().rect.width;
                if (actionF_link.osTarget == OSTarget.False)
                {
                    content.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                    content.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                    content.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            
                    gameObject.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                }
            
                else
                {
                    // With a top pivot, the position marks the top edge. For example, a height of
                    // 400 and a crdY of 100 give 300, which is where the top edge of a centred
                    // window at 100 would sit.
                    crdY += (openHauteur / 2f);
                    content.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                    content.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);
                    content.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
            
                    gameObject.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                }
            
                ////// GetRectofGO///////
                shadowRect = ombreB.transform.GetComponent<RectTransform>();
                rect = GetComponent<RectTransform>();
            
                rect.transform.localScale = new Vector3(1, 1, 1);
            
                // The width is set from the width times facteurReduction and the height delta is
                // zero. The Vector3 is narrowed to a Vector2.
                rect.sizeDelta = new Vector3(openLargeur* facteurReduction,0,1);
            
                ////// Position init/////
                transform.localPosition = new Vector3(crdX, crdY, 0);
                remoteIndicator.gameObject.SetActive(false);
                // The id is the list count taken before the add, so it equals this window's index:
                // with 3 windows already listed, the id is 3.
                idFenetre = liste.Count;
            
                liste.Add(gameObject);
                listeF.Add(this);
            
                if (programLink is PrgCarteScann || programLink is PrgFirewall || programLink is PrgXanaTerrestre   || programLink is PrgTelephone || programLink is PrgEnergieStat|| programLink is PrgScannerIndiv)
                {
                    // These program types call UpdateName with false; all other types pass true.
                    UpdateName(false);
                }
                else
                {
                    UpdateName(true);
                }
            
                if (programLink is PrgCarteScann || programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                {
                    // Moves the shadow offset for these map and scanner windows.
                    facteurPosOmbreX = -8;
                }
                minimized = false;
                needConnexionLyoko = LYOKOCONNECTneed;
                ////// ACtivations / DESActivations///////
                
                if (programLink is PrgVMap)
                {
                    borderOvercheck.enabled = true;
                    gameObject.GetComponent<EventTrigger>().enabled = true;
                }
                else if (programLink is PrgGMap)
                {
                    borderOvercheck.enabled = true;
                    gameObject.GetComponent<EventTrigger>().enabled = true;
                }

                isCST = false;
                // isCST is true only for a scan map of type trans, and it locks dragging below.
                if (programLink is PrgCarteScann && (programLink as PrgCarteScann).carteType == CarteScannType.trans)
                {
                    isCST = true;
                }

                if (isCST == true)
                {
                    // keepDisabled is set before TryDisableDrag is called, so the drag stays off.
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
                // Drops null entries first, then adds the window's own source so it is muted and
                // unmuted along with the content's sources.
                content.audioSources.RemoveAll(x => x == null);
                content.audioSources.Add(audioSourceFenetre);

                // Moving the border into the content as its last child draws it above every other
                // content element.
                bordure.transform.SetParent(content.transform);
                bordure.transform.SetAsLastSibling();



                // The annex is moved last after the border, so it is drawn even above the border.
                if (programLink is PrgComCarte)
                {
                    ((programLink as PrgComCarte).graph.annexe).transform.SetAsLastSibling();
                }

                // Every source starts unmuted, including the window's own one.
                foreach (var source in content.audioSources)
                {
                    source.mute = false;
                }

                // Keyboard focus is cleared before the caller's callback runs.
                SetKeyboardFocus(false, false);
                onComplete?.Invoke();
                await Task.Yield();
            }
            else
            {
                // On failure, onComplete is not invoked and no window setup is done.
                MSG.AffCriticalInfo("Asset for " + prefabAdress+ "  failed to load.");
            }
        }
    }
}
