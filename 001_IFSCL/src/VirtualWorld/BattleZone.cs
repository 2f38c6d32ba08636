using System.Collections.Generic;
using Sirenix.OdinInspector;
using DG.Tweening;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.AbstractWorld;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Fight marker placed halfway between two guides. It grows in, shows a crossed-swords sprite,
    /// opens AC on click, and hands out free landing spots around itself. It remembers which spots
    /// it has handed out until Raz.
    /// </summary>
    public class BattleZone : LyokoElement
    {
        /// <summary>
        /// Le point equidistant à tous les participants à la battlezone, crée au moment de son initialisation
        /// </summary>
        Vector3 pointEquidistant;

        /// <summary>
        /// Le sprite de la battlezone représentant un croisement d'épées
        /// </summary>
        public SpriteRenderer versus;

        /// <summary>
        /// La couleur de la battlezone au survol de la souris
        /// </summary>
        public Color32 almostWhite;

        /// <summary>
        /// La couleur de la battlezone quand il s'agit d'un battlezone sur la mer
        /// </summary>
        public Color32 red;
        /// <summary>
        /// La taille finale de la battlezone
        /// </summary>
        public float finalScale = 25;

        /// <summary>
        /// Liste des empreintes de cadreBattleZone, server pour empecher le retrecissement indéfini de la battlezone
        /// </summary>
        List<Vector3> removedLocations = new List<Vector3>();

        /// <summary>
        /// Camera à suivre
        /// </summary>
        Camera cameraLink;

        /// <summary>
        /// Code programme de la bataLe
        /// </summary>
        public PrgCombat AC;

        /// <summary>
        /// le FacingCamera du signe
        /// </summary>
        bool lookAtCamera;

        /// <summary>
        /// Doit-on montrer le signe de la zone de combat
        /// </summary>
        [ShowIf("AC", null)]
        public bool showSign;

        /// <summary>
        /// Est ce une zone de combat sur mer ?
        /// </summary>
        [ShowIf("AC", null)]
        public bool seaZone;

        /// <summary>
        /// Est ce une zone de combat en monde virtuel original  ?
        /// </summary>
        public bool translatedZone;

        /// <summary>
        /// Couleur de fond à appliquer quand la replika est attaquée pas son adversaire
        /// </summary>
        [ShowIf("translatedZone", true)]
        public Color translationBackgroundColor;

        /// <summary>
        /// RAZ servant à réinitialiser la battlezone à son état initial mais aussi à la détruire si elle était en cours d'apparition/disparition
        /// </summary>
        public override void Raz()
        {
            base.Raz();

            // While an FENLEREN is in progress, the zone is hidden at once, with no tween. Otherwise
            // it shrinks over 1 second and is then deactivated by setFalse.
            if(RAZ.isDoingFENLEREN)
            {
                transform.localScale = Vector3.zero;
                gameObject.SetActive(false);
            }
            else
            {
                transform.DOScale(0, 1f).OnComplete(setFalse);
            }
            
            // This frees every landing spot, so GetCrdToMove can hand out all offsets again.
            removedLocations.Clear();
        }

        void setFalse()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Initialise la battlezone van dans le territoire de l'executant (sauf s'il est replika) et prend en compte l'opposant pour le point equidistant
        /// </summary>
        /// <param name="executant">Le Lguide attaque</param>
        /// <param name="opposant">Le Lguide attaqué</param>
        /// <param name="andEnable">Si active</param>
        public void InitSecondaire(LyokoGuide executant, LyokoGuide opposant, bool andEnable)
        {
            gameObject.transform.position = Vector3.zero;

            // The zone always takes the executant's territory, even for a translated zone.
            SetTerritoire(executant.GetTerritoire());

            if (translatedZone)
            {
                if (andEnable)
                {
                    gameObject.transform.SetParent(ReplikaFactoryMap3D.instance.transform);

                    // This is set only when andEnable is true. Otherwise pointEquidistant keeps
                    // its value from the previous call.
                    pointEquidistant = (ReplikaGuide.GetByLGuide(executant).gameObject.transform.position + ReplikaGuide.GetByLGuide(opposant).gameObject.transform.position) / 2;
                }
            }
            else
            {
                gameObject.transform.SetParent(executant.GetTerritoire().graph.transform);

                pointEquidistant = (executant.gameObject.transform.position + opposant.gameObject.transform.position) / 2;

                //point equidistant 
                if (Physics.Raycast(pointEquidistant + Vector3.up * 5, Vector3.down, out var thit, 15, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
                {
                    pointEquidistant = new Vector3(pointEquidistant.x, thit.point.y, pointEquidistant.z);
                }
            }

            transform.position = pointEquidistant;

            // The scale starts at zero, so the 2-second tween below grows the marker in from
            // nothing to finalScale.
            transform.localScale = Vector3.zero;
            gameObject.SetActive(andEnable);

            //On oriente le sprite dans le sens de la camera
            if (translatedZone)
                cameraLink = ReplikaFactoryMap3D.instance.rtCam;
            else
                cameraLink = VmapCam.instance.rtCam;

            transform.DOScale(finalScale, 2f);
            // Only non-translated zones turn the sprite toward the camera each frame.
            lookAtCamera = translatedZone == false;

            // This is the same colour that OnMouseExitRaycast restores. The two must stay in step,
            // or hover-out will change the base colour.
            if (seaZone)
                versus.color = red;
            else
                versus.color = Color.grey;
        }

        /// <summary>
        /// showSign can change at runtime, so the sprite's active state is brought back in line
        /// with it every frame.
        /// </summary>
        private void Update()
        {
            //Si on a changé le paramètre de vue de la FC lors du jeu, on doit constamment vérifier l'enabled avant de la rétablir !
            if (this.versus.gameObject.activeSelf && !showSign)
                this.versus.gameObject.SetActive(false);
            else if (!this.versus.gameObject.activeSelf && showSign)
                this.versus.gameObject.SetActive(true);

            // The cameraLink check skips the rotation until InitSecondaire has assigned a camera.
            if (lookAtCamera && cameraLink)
                versus.gameObject.transform.LookAt(cameraLink.transform);
        }

        /// <summary>
        /// gère la modification de la méthode OnMouseOverRaycast de la classe mère LyokoElement
        /// </summary>
        public override void OnMouseOverRaycast()
        {
            // This fades to almostWhite over 1 second on hover. OnMouseExitRaycast fades it back.
            this.versus.DOColor(almostWhite, 1f);

            base.OnMouseOverRaycast();
        }

        /// <summary>
        /// gère la modification de la méthode OnMouseExitRaycast de la classe mère LyokoElement
        /// </summary>
        public override void OnMouseExitRaycast()
        {
            if (seaZone)
                versus.DOColor(red, 1f);
            else
                versus.DOColor(Color.grey, 1f);

            base.OnMouseExitRaycast();
        }

        /// <summary>
        /// gère la modification de la méthode OnMouseDownRaycast de la classe mère LyokoElement
        /// </summary>
        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            // The combat program is opened only if it is not already open. Repeated clicks do not
            // execute it again.
            if (!AC.IsOpen(false))
                AC.Execution(true, false);

            base.OnMouseDownRaycast(isDoubleClick, isRight, isLeft);
        }

        /// <summary>
        /// Renvoi la coordonnée corrigée sur le territoire de la vmap où placer le marqueur de zone d'attaque. S'il n'y a pas d'emplacement valide, l'emplacement retourné sera (9999, 9999, 9999)
        /// </summary>
        /// <param name="withTerrainSurvol">Si la routine doit prendre en compte l'existance du terrain de survol pour calculer un point utilisable</param>
        public Vector3 GetCrdToMove(bool withTerrainSurvol = false)
        {
            // This is the sentinel returned when no offset is usable. Callers must compare against
            // (9999, 9999, 9999) rather than test for null or zero.
            Vector3 target = new Vector3(9999, 9999, 9999);

            bool canSee = true;

            foreach (Vector3 localOffset in VirtTargetConfig.offsetList)
            {
                canSee = true;

                Vector2 v = new Vector2(localOffset.x, localOffset.z);
                foreach (Vector3 remLoc in removedLocations)
                {
                    // Entries are stored as (x, z, 0), so casting back to Vector2 gives (x, z).
                    // That pair is compared with the offset's own x and z. A used offset is
                    // matched exactly and then skipped.
                    if ((Vector2)remLoc == v)
                    {
                        canSee = false;
                        break;
                    }
                }

                if (canSee)
                {
                    if (withTerrainSurvol)
                    {
                        // The ray starts 5 units above the spot and is 10 units long. Only ground
                        // within 5 units above or below the zone's height counts. terrainSurvol is
                        // included only when withTerrainSurvol is true.
                        if (Physics.Raycast(this.transform.position + localOffset + Vector3.up * 5, Vector3.down, out var hit, 10, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
                        {
                            //Debug ok : ici, le rayon est vert : on peut le bouffer
                            Debug.DrawLine(this.transform.position + localOffset + Vector3.up * 5, hit.point, Color.green, 10);

                            foreach (LyokoGuide lGuide in LyokoGuide.liste)
                            {
                                if (lGuide != null)
                                {
                                    if (lGuide.GetTerritoire() == this.GetTerritoire())
                                    {
                                        // The distance is truncated to an int before the
                                        // comparison. A distance of 1.9 gives 1 and blocks the
                                        // spot. A distance of 2.5 gives 2 and lets it through. In
                                        // effect a spot is blocked when it is under 2 units from a
                                        // guide.
                                        if ((int)Vector3.Distance(hit.point, lGuide.transform.position) < 2)
                                        {
                                            canSee = false;
                                            break;
                                        }
                                        else if ((int)Vector3.Distance(hit.point - LyokoGuide.virtOffset, lGuide.transform.position) < 2)
                                        {
                                            canSee = false;
                                            break;
                                        }
                                        else if ((int)Vector3.Distance(hit.point + LyokoGuide.virtOffset, lGuide.transform.position) < 2)
                                        {
                                            canSee = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (canSee)
                            {
                                // The result is in the territory's local space, not world space.
                                // The first free spot that is found is returned and marked as
                                // used.
                                target = GetTerritoire().transform.InverseTransformPoint(hit.point);
                                // The Vector2 becomes the Vector3 (x, z, 0) when added. That
                                // layout is what the comparison above relies on.
                                removedLocations.Add(new Vector2(localOffset.x, localOffset.z));
                                break;
                            }
                            else
                                continue;
                        }
                        else //Debug ok : ici, le rayon est gris : on ne peut pas le bouffer
                        {
                            Debug.DrawLine(this.transform.position + localOffset + Vector3.up * 5, Vector3.down * 10, Color.grey, 7);
                            canSee = false;
                        }
                    }
                    else
                    {
                        // This branch is the same as the one above, but it accepts only the
                        // territoireVmap layer.
                        if (Physics.Raycast(this.transform.position + localOffset + Vector3.up * 5, Vector3.down, out var hit, 10, LayerMask.GetMask("territoireVmap")))
                        {
                            //Debug ok : ici, le rayon est vert : on peut le bouffer
                            Debug.DrawLine(this.transform.position + localOffset + Vector3.up * 5, hit.point, Color.green, 10);

                            foreach (LyokoGuide lGuide in LyokoGuide.liste)
                            {
                                if (lGuide != null)
                                {
                                    if (lGuide.GetTerritoire() == this.GetTerritoire())
                                    {
                                        if ((int)Vector3.Distance(hit.point, lGuide.transform.position) < 2)
                                        {
                                            canSee = false;
                                            break;
                                        }
                                        else if ((int)Vector3.Distance(hit.point - LyokoGuide.virtOffset, lGuide.transform.position) < 2)
                                        {
                                            canSee = false;
                                            break;
                                        }
                                        else if ((int)Vector3.Distance(hit.point + LyokoGuide.virtOffset, lGuide.transform.position) < 2)
                                        {
                                            canSee = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (canSee)
                            {
                                target = GetTerritoire().transform.InverseTransformPoint(hit.point);
                                removedLocations.Add(new Vector2(localOffset.x, localOffset.z));
                                break;
                            }
                            else
                                continue;
                        }
                        else //Debug ok : ici, le rayon est gris : on ne peut pas le bouffer
                        {
                            Debug.DrawLine(this.transform.position + localOffset + Vector3.up * 5, Vector3.down * 10, Color.grey, 7);
                            canSee = false;
                        }
                    } 
                }
                else
                {
                    Debug.DrawLine(this.transform.position + localOffset + Vector3.up * 5, Vector3.down * 10, Color.grey, 7);
                }
            }

            return target;
        }
    }
}
