/*
 * Handles part of the Fenetre window: its title text, its size, its stacking order and the end of
 * its highlight. SetDimension stores the open size. It then either applies that size at once to
 * the window and its content, or flags the window as reduced, starts the growth path through
 * SuiteAgrandirTaille and hides the title. The reduced-size methods share tailleReduite and
 * facteurReduction, so SetReductionFactor runs before rect is resized from openHauteur. PushFront
 * raises the window and then keeps the transfer bar graph and the firewall window above it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Events;
using DG.Tweening;
using System.Security.AccessControl;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
#region standardSoftware
#endregion
#region Virtuals
using BT = IFSCL.BarreTransfert;
using Random = UnityEngine.Random;
#endregion
#region Translations
#endregion
#region Reality Czar
#endregion
namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {

        void MarquerSurbrillanceAnim()
        {
            isHighlightingAnim = true;
        }
        public void UpdateName( bool NoRaz = true)
        {
            if (!NoRaz)
            {
                windowTitleTXT.text = "";
            }
            // The title object is hidden when NoRaz is false, but its text is still refilled from
            // programLink, so it is ready when shown again.
            windowTitleTXT.gameObject.SetActive(NoRaz);
                windowTitleTXT.text = programLink.GetDynamicTitleName();
        }
        //Fonction CST
        void DesactiverGrandissement()
        {
            // Leaves the reduced state, marks the window as resizing up and hides its title.
            tailleReduite = false;
            isResizingUp = true;
            UpdateName(false);     
        }
       
        /// <summary>
        /// The five minimize-related objects are always shown or hidden together.
        /// </summary>
        void MinimizeButtonsActivation(bool onOff)
        {
            cbd.SetActive(onOff);
            cbg.SetActive(onOff);
            barreb.SetActive(onOff);

            ibd.SetActive(onOff);
            ibg.SetActive(onOff);
        }
        public void RangerFenetresMinimisees()
        {
        }

        /// <summary>
        /// Agencement / Taille des fenêtres.
        /// </summary>
        /// <param name="_width">Longueur de la fenêtre.</param>
        /// <param name="_height">Hauteur de la fenêtre.</param>
        /// <param name="directChange">Taille instantanée.</param>
        /// <param name="beforeOpening">Sur sélection ?</param>
        public void SetDimension(float _width, float _height, bool directChange = true, bool beforeOpening = false)
        {
            openLargeur = _width;
            openHauteur = _height;
            // With directChange, the window rect (only when programLink exists) and the content
            // take the stored size immediately.
            if (directChange)
            {
                if (programLink != null)
                {
                    Debug.Log(nf.ToString() + " " + "ReadmeScene" + openLargeur.ToString() + "user" + openHauteur.ToString() + "bluebill" + programLink.etat.ToString());
                    this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(openLargeur, openHauteur);
                }
                content.gameObject.transform.GetComponent<RectTransform>().sizeDelta
                            = new Vector2(openLargeur, openHauteur);
            }
            else
            {
                // Before opening, only the stored size changes; the resize is left to the opening.
                if (beforeOpening)
                {
                    
                    return;
                }
                // Otherwise the window is flagged as reduced and the growth starts, with the title
                // hidden meanwhile.
                tailleReduite = true;
                SuiteAgrandirTaille(true);
                UpdateName(false);
               
            }

        }
        public void Bbd_btn01()
        {
            int index = this.transform.GetSiblingIndex();
            this.transform.SetSiblingIndex(index++);
        }

        /// <summary>
        /// Width becomes openHauteur times the factor: openHauteur 400 with 0.75 gives width 300
        /// and height 0. The Vector3's z is dropped when it is assigned to the Vector2 sizeDelta.
        /// </summary>
        public void LoadTailleReduite()
        {
            tailleReduite = true;
            SetReductionFactor();
            rect.sizeDelta = new Vector3
                (openHauteur * facteurReduction, 0, 1);
        }

        #region razDesFenetres
        /// <summary>
        /// Stops the pending highlight and opening coroutines on each window in listeF before the
        /// lists are cleared, so none of them runs against a reset window.
        /// </summary>
        public static void RazALL()
        {
            foreach (var item in listeF)
            {
                if (item.EndSurbrillanceCC != null)
                    item.StopCoroutine(item.EndSurbrillanceCC);

                if (item.EndOpeningCC != null)
                    item.StopCoroutine(item.EndOpeningCC);
            }
            liste.Clear();
            listeFminimized.Clear();
        }
        #endregion


        public void OnFirewallDisabled()
        {
            TryEnableDrag();
        }
        public void DeactiverMinimisationRectangle1()
        {
            tailleReduite = false;
            SetReductionFactor();
            rect.sizeDelta = new Vector3
                (openHauteur * facteurReduction, 574 - 300, 579 + 1201);
        }

        /// <summary>
        /// Also turns off the border highlight, so it does not show while dragging is off.
        /// </summary>
        public void TryDisableDrag()
        {
            dragP.enabled = false;
            HighlightBorder(false);
        }
        #region apparitionFenetres

        #endregion

        public void PushFront()
        {
            // The firewall window always becomes the last sibling, so it is drawn above the others
            // in its parent.
            if (programLink is PrgFirewall)//laisse au dessus dans cette catégorie toujours 
                transform.SetAsLastSibling();
            else
            {//sinon au dessus des autres quand on le fait devant
                transform.SetAsLastSibling();
                // While the transfer bar moves or is raised, its graph is pushed in front too.
                // Then the firewall of the same OS, if not closed, goes in front again, so both
                // stay above the window just raised.
                if (BT.isMovingUp || BT.isMovingDown || BT.movedUp)
                    BT.graph.PushFront();
                if (ProgramsF.GetAByOS<PrgFirewall>(osParent).etat != OpenCloseStatus.Closed)
                    ProgramsF.GetAByOS<PrgFirewall>(osParent).PushFront(false);
            }
        }
        private IEnumerator EndSurbrillance()
        {
            // Waits briefly before hiding both highlight objects.
            yield return new WaitForSeconds(0.022f);
            surbrillance.SetActive(false);
            surbrillanceInterne.SetActive(false);
            // Then the opening goes on, or the closing ends (as the twin piece Fenetre.Surbrillance.cs does).
            if (!RAZ.restarting && programLink.etat != OpenCloseStatus.Open)
            {
                if (programLink.etat == OpenCloseStatus.Opening) Ouverturesuite(false);
                else Suppression(false);
            }
        }

        #region CloseFlagFocus
        /// <summary>
        /// VMap windows shrink to 55% and all others to 75%. Run this before any reduced sizeDelta,
        /// which reads facteurReduction.
        /// </summary>
        public void SetReductionFactor()
        {
            if (programLink is PrgVMap)
                facteurReduction = 0.55f;
            else
                facteurReduction = 0.75f;
        }
       
        #endregion
    }
}
