/*
 * Runs one communication-card window bound by name to a single virtual character, turning the
 * card's menu clicks into orders for that character and refreshing its stats and menus each tick.
 * Static members hold the registry of every card (liste) and a shared lock state (lockGlobal,
 * ordreCartesLOCK, mainFenetre). OpenFor picks the card already bound to a name, or else the first
 * unbound one. It then calls SetID to resolve guide, guideOrV and replikaGuideCible, and calls
 * Execution to open the window. The lifecycle overrides then pick the main, maze or actions menu,
 * and OnCloseFinished unbinds the name through RazID so the card can be reused. BTN sends main or
 * maze menu clicks to a secondary menu, and secondary menu clicks to actions on the guide.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Save;
using Beebyte.Obfuscator;

using PopupAction = IFSCL.UI.PopupManager.PopupAction;


namespace IFSCL.Programs
{
    /// Classe qui prend en compte les faits et gestes de la communication avec les guerrier Lyoko

    [SkipRename]
    public class PrgComCarte : ProgramsF
    {

        /// <summary>
        /// Prefab component of this window, assigned in Initialisation; the menu, animation and
        /// display methods below all go through it, so Initialisation must run before them.
        /// </summary>
        public FComCartePrefab graph;
        /// <summary>
        /// Every constructed card in construction order; GetCCByID and OpenFor address cards by
        /// their position in this list.
        /// </summary>
        public static List<PrgComCarte> liste = new List<PrgComCarte>();
        /// <summary>
        /// Liste des fenêtres 'cantinées'
        /// </summary>
        public static List<PrgComCarte> ordreCartesLOCK = new List<PrgComCarte>();
        public static float menuAnimSpeed = 0.2f;
        public bool btnaction3ONOFF;

        /// <summary>
        /// Count of registered cards read in the constructor, so it matches this card's position at
        /// registration; Identifier returns it and OnVirtualShellClosed indexes liste with it.
        /// </summary>
        public int numero;
        /// <summary>
        /// Name of the bound character; the empty string marks a free card, which OpenFor may claim
        /// and GetDynamicTitleName shows without a character suffix.
        /// </summary>
        public string nom = "";

        private CarteGraph cg;

        /// <summary>
        /// Guide of the bound character, resolved by name in SetID or
        /// Load_Param_FromSavegame_PRE_OPEN; most methods dereference it without a null check, so
        /// they expect a bound card.
        /// </summary>
        public LyokoGuide guide;
        /// <summary>
        /// Guide that receives movement and interface orders: the current vehicle's guide while the
        /// character drives, otherwise the character's own guide (also when only a passenger).
        /// </summary>
        public LyokoGuide guideOrV;
        /// <summary>
        /// First ReplikaGuide sharing nom, or null; when set, emplacement buttons target slots of
        /// its current factory instead of the territory's slots.
        /// </summary>
        public ReplikaGuide replikaGuideCible;
        /// <summary>
        /// Shared lock flag; only OrganiserFenetres sets it, while Initialisation and RazLock clear
        /// it, and while it is set OnMinimizedComplete disables the graph of every card in
        /// ordreCartesLOCK.
        /// </summary>
        public static bool lockGlobal;
        public static int mainFenetre;


        #region BUILT-IN FUNCTIONS
        /// <summary>
        /// numero is taken before registration, so the first card built gets 0 and the next gets 1,
        /// keeping numero equal to the list position until liste is cleared.
        /// </summary>
        public PrgComCarte(params object[] args) : base(args)
        {
            this.numero = liste.Count;
            liste.AddMany(this);
        }

        /// <summary>
        /// Clears the remembered secondary menu so BTN's secondary dispatch does not act on a menu
        /// from a previous opening, then refreshes the name.
        /// </summary>
        public override void OnOpenCall()
        {
            graph.secondaryMenu = SecondaryMenu.none;
            this.UpdateName();
        }

        /// <param name="fenetreGameObject">Coquille Vide dans laquelle la fenetre va entrer</param>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // The static lock state is reset whenever any card initialises, so initialising a new
            // window also drops a lock set earlier by OrganiserFenetres.
            base.Initialisation(fenetreGameObject);
            // make sure the prefab has the reference to the program
            graph = fenetreGameObject.GetComponent<FComCartePrefab>();
            // Global values for the whole class
            lockGlobal = false;
            ordreCartesLOCK = new List<PrgComCarte>();
            mainFenetre = 0;
            // Back-reference so the prefab can reach this program instance.
            graph.linkedAction = this;

            // The stats component created here is the one MAJ_caracsCarte fills on every tick.
            cg = graph.AddCG();


            // Each menu is handed this instance so its buttons can call back into BTN, BTNcross
            // and MazeAction.
            graph.menuPrincipal.Initialisation(this);
            graph.menuSecondaire.Initialisation(this);
            graph.menuSecondaireD.Initialisation(this);
            graph.menuMaze.Initialisation(this);
            graph.hoverDescriptionTXT.gameObject.SetActive(false);

        }

        /// <summary>
        /// Restores only nom and the two guides from the save dictionary keyed by this window's
        /// wUUID; SetID is not called, so replikaGuideCible and the window object's name are left
        /// as they are.
        /// </summary>
        public override void Load_Param_FromSavegame_PRE_OPEN(ProgramsFData data)
        {
            // A missing save entry, or a save without this window's key, leaves the card's current
            // binding untouched.
            if (data == null)
            {
                return;
            }
            string savedName;
            if (data.comCartesNames.TryGetValue(wUUID, out savedName))
            {
                nom = savedName;
                // Both fields start as the character's own guide; OnLyokoGuerrierTick later
                // switches guideOrV to the vehicle if the character is driving.
                if (nom != "")
                {
                    guide = LyokoGuide.GetByName(nom);
                    guideOrV = LyokoGuide.GetByName(nom);
                }
                else
                {
                    guide = null;
                    guideOrV = null;
                }
            }
        }

        public void OnLyokoGuerrierTick()
        {
            // Runs only for a bound card whose window is open; unbound or closed cards skip the
            // whole refresh.
            if (guide && IsOpen(false))
            {
                // Recomputed every tick so that getting into or out of a vehicle is reflected in
                // the next order sent through guideOrV.
                if (guide.vehicleProfile.IsDriver())
                { guideOrV = guide.vehicleProfile.current; }
                else
                { guideOrV = guide; }

                graph.UpdateBlocDisplay(guide, guideOrV);
                MAJ_caracsCarte();
                graph.menuPrincipal.TextUpdate();
                graph.menuSecondaire.TextUpdate();
                graph.menuSecondaireD.TextUpdate();
                graph.menuMaze.TextUpdate();
                // In the maze, each maze button compares itself with the next queued maze move so
                // the pending move stays highlighted.
                if (guide.carthageProfile.cPos == CarthagePos.maze)
                {
                    for (int i = 0; i < graph.mazeButtons.Count; i++)
                    {
                        graph.mazeButtons[i].UpdateHighlight(guide.carthageProfile.GetNextMazeAction());
                    }
                }
            }
        }

        public void OnBattleTurn()
        {
        }

        public void MAJ_caracsCarte()
        {
            // Values are positional: PV, AP, torpedo count, sea shield, hull, protection and
            // reflective-shield HP, followed by a constant argument; requires guide to be set.
            cg.SetValues(guide.PV,
                                 guide.battleProfile.AP,
                                 guide.battleProfile.GetTorpedosCount(),
                                 guide.SEA_SHIELD,
                                 guide.HULL,
                                 guide.battleProfile.protection,
                                 guide.battleProfile.reflectiveShieldHp,
                                 9);
            this.MajTimerJauge();
        }

        #endregion

        public static PrgComCarte GetCCByID(int a)
        {
            // Indexes by list position, not by numero; an index outside 0..Count-1 makes the List
            // indexer throw ArgumentOutOfRangeException.
            return liste[a];
        }
        #region setters getters

        /// <summary>
        /// Linear scan returning the numero of the first card whose nom equals a; passing "" finds
        /// the first free card.
        /// </summary>
        public static int Identifier(string a)
        {
            foreach (PrgComCarte cc in liste)
            {
                if (a == cc.nom)
                {
                    return cc.numero;
                }
            }
            // Returned when no card carries the name, including when liste is empty.
            return 999;
        }

        public void SetID(string _nom)
        {
            // nom is assigned first because MajImage, both guide searches and UpdateName all read
            // it.
            nom = _nom;
            // A null window object is only reported here; execution continues without renaming
            // the window.
            if (fGameObject == null)
            {
                MSG.AffCriticalInfo("fGameObject of ComCard Window " + GetFenetre_TranslatedName() + "is Null, most likely due to restaart");
            }
            else
            {
                // For example, binding the name "aelita" names the window object "F_Com_aelita".
                fGameObject.name = ("F_Com_" + nom);
            }

            MajImage();

            // Only the first matching guide is used, because both branches break; if no guide
            // matches, guide and guideOrV keep whatever they held before.
            foreach (LyokoGuide lg in LyokoGuide.liste.Where((LyokoGuide lg) => lg != null && lg.nom == this.nom))
            {
                guide = lg;
                // Unlike OnLyokoGuerrierTick, the vehicle is used here only if the warrior is also
                // not translated onto a Replika; otherwise orders go to the character's own guide.
                if (guide.vehicleProfile.IsDriver() && !LyokoGuerrier.GetByName(lg.nom).IsTranslatedOnReplika())
                { guideOrV = guide.vehicleProfile.current; break; }
                else
                { guideOrV = guide; break; }
            }

            bool foundRLG = false;
            foreach (ReplikaGuide _rlg in ReplikaGuide.liste.Where((ReplikaGuide _rlg) => _rlg != null && _rlg.nom == this.nom))
            {
                replikaGuideCible = _rlg;
                foundRLG = true;
                break;
            }
            // Cleared explicitly so a card rebound to another character does not keep the previous
            // character's Replika target.
            if (!foundRLG) { replikaGuideCible = null; }


            UpdateName();
        }


        /// <summary>
        /// Frees the card for OpenFor by emptying nom and resetting the card animation; guide,
        /// guideOrV and replikaGuideCible keep their old values until the next SetID.
        /// </summary>
        public void RazID()
        {
            nom = "";
            UpdateName();
            graph.carteanim.RAZ(true);

        }
        #endregion

        #region static

        /// <summary>
        /// ouvre une fenetre de com card pour le perso demandé depuis le replika principal(non virt)
        /// !!!dernier call!!!
        /// </summary>
        public static void OpenFor(CharacterBase _chara, bool withErrorMessage = true)
        {
            // The enum value's ToString gives its member name, which the string overload compares
            // with nom and with the taldalor and jeremie names.
            OpenFor(_chara.ToString(), withErrorMessage);
        }

        public static void OpenFor(string nomLG, bool withErrorMessage = true)
        {
            // Guards run in order and each one returns silently: empty name, not a warrior, not
            // virtualised, then not localisable through its CRDManager.
            if (nomLG == "")
            {
                return;
            }
            if (!LyokoGuerrier.IsLyokoGuerrier(nomLG)) { return; }
            if (!LyokoGuerrier.GetByName(nomLG).IsVirt()) { return; }

            CRDManager crd = CRDManager.C(LyokoGuerrier.GetByName(nomLG).GetGuide());
            if (crd.IsNotLocalizable()) { return; }

            // These two characters never get a card; they open their own bubble programs instead,
            // and only after the guards above have passed.
            if (nomLG == CharacterBase.taldalor.ToString())
            {
                Debug.Log("OpenForTaldalor");
                GetAByOS<PrgBubbleTaldalor>(OSTarget.SC).Execution(false);
                return;
            }
            if (nomLG == CharacterBase.jeremie.ToString())
            {
                Debug.Log("OpenForJeremie");
                GetAByOS<PrgBubbleJeremy>(OSTarget.SC).Execution(false);

                return;
            }

            // Trace with cards named "A", "" and "B": OpenFor("A") rebinds and opens card 0;
            // OpenFor("C") matches nothing, so at the last index the fallback claims card 1, the
            // first free card.
            for (int i = 0; i < liste.Count; i++)
            {

                if (nomLG == GetCCByID(i).nom)
                {
                    // SetID runs again even for an already bound card, so the guide and vehicle
                    // choice are refreshed before the window executes.
                    GetCCByID(i).SetID(nomLG);
                    GetCCByID(i).Execution(withErrorMessage, false);
                    Debug.Log("execution comCard " + nomLG);
                    return;
                }
                else if (i == liste.Count - 1)
                {

                    foreach (PrgComCarte cc in liste)
                    {
                        if (cc.nom == "")
                        {
                            cc.SetID(nomLG);
                            cc.Execution(withErrorMessage, false);
                            Debug.Log("execution comCard " + nomLG);
                            return;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// a servi pour gerer les cartes de corps 3 (celles avec voie rapide) lorsqu'elles sont fermées en portant la carte
        /// </summary>
        public static void RazAll_FromRestart()
        {
            // Clears each card's flag and then empties the registry, so cards constructed
            // afterwards start numbering from 0 again.
            foreach (PrgComCarte cc in liste)
            {
                cc.Btnaction3set(false);
            }
            liste.Clear();
        }

        /// <summary>
        /// pour quand carthage tp un perso pendant qu'il est dans un maieilleur, evite les jaunes brilantes
        /// </summary>
        /// <param name="coreSector"></param>
        public static void OnVirtualShellClosed(Territoire coreSector)
        {
            // Closes every open card whose guide stands in the given territory, going through
            // liste[com.numero], which is com itself while numero still equals its position.
            foreach (PrgComCarte com in liste)
            {
                if (com.IsOpen() && com.guide.GetTerritoire() == coreSector)
                {
                    PrgComCarte.liste[com.numero].CloseWin();
                }
            }
        }

        /// <summary>
        /// Same static reset that Initialisation performs, available without creating a window.
        /// </summary>
        public static void RazLock()
        {
            lockGlobal = false;
            ordreCartesLOCK = new List<PrgComCarte>();
            mainFenetre = 0;
        }


        /// <summary>
        /// met un ou plusieurs com card dans une liste LOCK a toujours l'affiche avec les graph desactivé, 
        /// gardant le Btn fonctionnel == pas de changement de sector possible mais intéractions possible avec celui-ci
        /// </summary>
        public static void OrganiserFenetres(int new_main_fenetre = 0, bool displayMessage = false)
        {
            if (!lockGlobal) { lockGlobal = true; }

            // Each call starts the locked list empty and replaces mainFenetre with the requested
            // index (0 by default).
            ordreCartesLOCK = new List<PrgComCarte>();

            mainFenetre = new_main_fenetre;

            // The message key is resolved by MSG.Aff and shown in blue on the SC target.
            if (displayMessage) { MSG.Aff("rassemblementAC", OSTarget.SC, MSGcolor.blue); }

        }

        #endregion

        /// <summary>
        /// Picks text, colour and tooltip for the deadly-devirtualisation label; a guide with an
        /// empty name leaves the label as it was, and guide must be non-null.
        /// </summary>
        public void CheckDeadlyDevirt()
        {
            {
                if (guide.nom != "")
                {
                    LyokoGuerrier lg = LyokoGuerrier.GetByName(guide.nom);
                    // The earth-code case applies only to Aelita, with the missing-DNA flag on and
                    // her DNA protocol in the bugEarthCode state; all other cases fall to the
                    // generic deadly/not-deadly label.
                    if (lg == VarG.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && lg.dnaProtocols.GetState() == DnaModes.bugEarthCode)
                    {
                        // if due to cd, TOOLTIP
                        if (GetAByOS<PrgLecteurCD>(osTarget).GetLecteur().HasCdInOrOut(CdContentType.materAelita) ||
                            GetAByOS<PrgLecteurCD>(osTarget).graph.selectedType == CdContentType.materAelita ||
                            IFSCL.RealWorld.Inventory.InventoryManager.GetPossessedInstance("cd_materAelita"))
                        {
                            // Chosen when the materAelita CD is in or out of the reader, selected
                            // in the CD program, or owned in the inventory; the tooltip then
                            // points to the DNA earth-code readme category.
                            graph.devirtMortelleTXT.text = MSG.GetWord("devEarthCode");
                            graph.devirtMortelleTXT.color = graph.devMortelleColorEarthCodeNeeded;

                            graph.devirtInfoTooltip.enabled = true;
                            {
                                graph.devirtInfoTooltip.content = "";
                                graph.devirtInfoTooltip.readmeCat = ReadmeCat.dnaEarthCode;
                            }
                            return;
                        }
                        else
                        {
                            // Without any source of the CD, the label shows the impossible text
                            // and its tooltip carries the devImpo_Info content key.
                            graph.devirtMortelleTXT.text = MSG.GetWord("devImpo");
                            graph.devirtMortelleTXT.color = graph.devMortelleColorImpo;

                            graph.devirtInfoTooltip.enabled = true;
                            {
                                graph.devirtInfoTooltip.content = "devImpo_Info";
                                graph.devirtInfoTooltip.readmeCat = ReadmeCat.devirtLW;
                            }
                            return;
                        }
                    }
                    else
                    {
                        // The text is always the deadly-devirt word here; only colour and tooltip
                        // tell whether deadly devirtualisation is active for this warrior.
                        graph.devirtMortelleTXT.text = MSG.GetWord("devMortelle");
                        if (lg.HasDevirtMortelle())
                        {
                            graph.devirtMortelleTXT.color = graph.devMortelleColorON;
                            graph.devirtInfoTooltip.enabled = true;
                            {
                                graph.devirtInfoTooltip.content = "";
                                graph.devirtInfoTooltip.readmeCat = ReadmeCat.definitiveDeath;
                            }
                            return;
                        }
                        else
                        {
                            // When it is not active, the tooltip is disabled while its fields are
                            // still reset.
                            graph.devirtMortelleTXT.color = graph.devMortelleColorOFF;

                            graph.devirtInfoTooltip.enabled = false;
                            {
                                graph.devirtInfoTooltip.content = "";
                                graph.devirtInfoTooltip.readmeCat = ReadmeCat.devirtLW;
                            }
                            return;
                        }
                    }
                }

            }
        }

        #region btns

        /// <summary>
        /// le menu principal declenche le menu 2aire, 
        /// 2 niveaux de 2aire sont gerés pour les action qui doivent bloquer le menu 1, ou pas
        /// </summary>
        public void BTN(TypeMenu typeM, int index, TypeButtonAction buttonAction, bool isCritical)
        {
            // Empty buttons return before the confirm sound, so they are fully silent.
            if (buttonAction == TypeButtonAction.empty) { return; }

            PlayOneShot(BanqueSonore.instance.data.comCardConfirm);

            var battleInfo = guide.battleProfile;
            // choix action / cible, donc sauf ici gérer dans l'action puis appeler cette fonction en second

            if (typeM == TypeMenu.principal || typeM == TypeMenu.maze)
            {
                // A passenger can only get out of the vehicle, and an aerial driver (vehicle
                // without gravity) can only resurface; every other main or maze button is ignored
                // in those states.
                if (guide.vehicleProfile.IsPassenger())
                { //en overvehicule
                    if (buttonAction == TypeButtonAction.descendreOverV)
                    {
                        guide.vehicleProfile.GetOut_OverVehicle(false);
                    }
                }
                else if (guide.vehicleProfile.IsDriver() && !guideOrV.rvoController.HasGravity())
                {// en surface aérienne (bridage / cancel)
                    if (buttonAction == TypeButtonAction.remonterSurface)
                    {
                        guideOrV.Remonter_surface(false, false);
                    }
                }
                else
                {
                    // Strategies keeps the main menu visible because it only shows a popup; every
                    // other main button hides it before opening a secondary menu.
                    if (typeM == TypeMenu.principal && buttonAction != TypeButtonAction.strategies)
                    {
                        graph.menuPrincipal.Hide(false);
                    }
                    if (typeM == TypeMenu.maze)
                    {
                        graph.menuMaze.Hide(false);
                    }

                    switch (buttonAction)
                    {
                        case TypeButtonAction.entrerLabyrinthe:
                            {
                                guideOrV.DeleteObjectif();
                                guideOrV.carthageProfile.GetIn_Maze(false);
                            }
                            break;
                        case TypeButtonAction.lyokoguerriers:
                            {
                                //avant chacun des menu secondaire, se souvenir qu'il faut vider la liste courante
                                graph.menuSecondaire.Show(false, SecondaryMenu.lyokowarriors);
                            }
                            break;
                        case TypeButtonAction.monstres:
                            {
                                // With more than 6 monsters in the territory, the list goes to the
                                // larger secondaireD menu; with 6 or fewer it uses the regular
                                // secondary menu.
                                if (LyokoGuideUtilities.GetAllGuidesIn(guideOrV.GetTerritoire(), LgTypes.Monstre, this.guide, false, Camp.NONE).Count > 6)
                                { graph.menuSecondaireD.Show(false, SecondaryMenu.monsters); }
                                else
                                { graph.menuSecondaire.Show(false, SecondaryMenu.monsters); }
                            }
                            break;
                        case TypeButtonAction.overv:
                            {
                                graph.menuSecondaire.Show(false, SecondaryMenu.overvehicules);
                            }
                            break;
                        case TypeButtonAction.strategies:
                            {
                                PopupManager.DisplayFutureOnlyPopup(null, null);
                            }
                            break;
                        case TypeButtonAction.actions:
                            {
                                graph.menuSecondaire.Show(false, SecondaryMenu.actions);
                            }
                            break;
                        case TypeButtonAction.podsMenu:
                            {
                                graph.menuSecondaire.Show(false, SecondaryMenu.podsMenu);
                            }
                            break;
                        case TypeButtonAction.emplacements:
                            {
                                graph.menuSecondaireD.Show(false, SecondaryMenu.emplacement);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Dispatch uses graph.secondaryMenu, the menu last opened by Show, not typeM; index is
            // the clicked button's position in that menu's list.
            if (typeM == TypeMenu.secondaire || typeM == TypeMenu.secondaireD)
            {
                switch (graph.secondaryMenu)
                {
                    case SecondaryMenu.podsMenu:
                        guideOrV.skidPodProfile.SetObjectiveFromCard(buttonAction);
                        break;
                    case SecondaryMenu.emplacement:
                        // Priority: Replika factory slots, then Carthage objectives chosen by
                        // buttonAction, then the territory slot at index; a Limite slot is refused
                        // while the sectorLimitsLocked constant is on.
                        if (replikaGuideCible != null)
                        {
                            replikaGuideCible.SetObjectif(replikaGuideCible.GetCurrentFactory().listeEmplacements[index]);
                        }
                        else if (guideOrV.GetTerritoire() == VarG.carthage)
                        {
                            guideOrV.carthageProfile.SetObjectiveFromCard(buttonAction);
                        }
                        else if ((guideOrV.GetTerritoire().listeEmplacements)[index].elementType != ElementTypes.Limite || !StoryConstantList.GetREF(StoryConstantType.sectorLimitsLocked).IsOn())
                        {
                            guideOrV.SetObjectif((guideOrV.GetTerritoire().listeEmplacements)[index], false);
                        }
                        break;
                    case SecondaryMenu.lyokowarriors:
                    case SecondaryMenu.monsters:
                    case SecondaryMenu.overvehicules:
                        List<LyokoGuide> a;
                        // The target list is rebuilt at click time, so index refers to the current
                        // contents; the vehicle list uses guideOrV as its reference guide while
                        // the other two use guide.
                        if (graph.secondaryMenu == SecondaryMenu.lyokowarriors)
                        {
                            a = LyokoGuideUtilities.GetAllGuidesIn(guideOrV.GetTerritoire(), LgTypes.LyokoGuerrier, this.guide, true, Camp.NONE);
                        }
                        else if (graph.secondaryMenu == SecondaryMenu.monsters)
                        {
                            a = LyokoGuideUtilities.GetAllGuidesIn(guideOrV.GetTerritoire(), LgTypes.Monstre, this.guide, false, Camp.NONE);
                        }
                        else
                        {
                            a = LyokoGuideUtilities.GetAllGuidesIn(guideOrV.GetTerritoire(), LgTypes.Overv, this.guideOrV, true, Camp.NONE);
                        }

                        // A target that vanished between opening the menu and clicking only
                        // produces a debug message, and no objective is set.
                        if (index >= a.Count)
                        {
                            MSG.AffDebugInfo("target doesn't exist anymore, it has probably been devirted after opening the menu and before clicking on the button");
                        }
                        else if (a[index] == null)
                        {
                            MSG.AffDebugInfo("target doesn't exist anymore, it has probably been devirted after opening the menu and before clicking on the button");
                        }
                        else if (a[index].nestedIN != null)
                        {    // couvre bien le cas ou on voudrait viser un seavoid alors qu il est dans un vaiss
                            // For a target inside something else, reachability is judged on its
                            // container: outside a transporter and a tower, a container that is
                            // falling or lacks gravity cannot be reached.
                            if (!(a[index].nestedIN.vehicleProfile.inTransporteur) && !(a[index].nestedIN.inTour))
                            {
                                if (a[index].nestedIN.T_chute.IsRunning() || !a[index].nestedIN.rvoController.HasGravity())
                                {
                                    // This break leaves the menu switch only, so the menu-closing
                                    // block below still runs.
                                    Aff("targetUnreacheable", MSGcolor.grey); break;
                                }
                            }
                            guideOrV.SetObjectif(a[index], false);
                        }
                        else
                        {
                            if (!(a[index].vehicleProfile.inTransporteur) && !(a[index].inTour))
                            {
                                if (a[index].T_chute.IsRunning() || !a[index].rvoController.HasGravity())
                                {
                                    Aff("targetUnreacheable", MSGcolor.grey); break;
                                }
                            }
                            guideOrV.SetObjectif(a[index], false);
                        }
                        break;
                    case SecondaryMenu.actions:
                        switch (buttonAction)
                        {
                            case TypeButtonAction.stopFollow:
                                {
                                    guideOrV.SetObjectif(null, false);
                                }
                                break;
                            case TypeButtonAction.DNA_CancelOperation:
                                {
                                    LyokoGuerrier.GetByName(guide.nom).dnaProtocols.CancelOperations(true);
                                }
                                break;
                            case TypeButtonAction.codeLyoko_Cancel:
                            case TypeButtonAction.decypherDiaryCancel:
                            case TypeButtonAction.cancelAction:
                                {
                                    // While retrieveData is locked by the story constant and is
                                    // guideOrV's current action, cancelling shows a thought bubble
                                    // instead of stopping it.
                                    if (StoryConstantREF.GetByEnum(StoryConstantType.stopRetrieveDataLocked).IsOn() && guideOrV.currentActionInterface == ActionInterface.retrieveData)
                                    {
                                        BubbleThoughtManager.Call(BubbleT.shouldntStopThat, "s...OK", "obj_none");
                                    }
                                    else
                                    {
                                        guideOrV.CancelInterfaceAction(false);
                                    }
                                }
                                break;
                            case TypeButtonAction.approachInterface:
                                {
                                    guideOrV.Approach_interface();
                                }
                                break;
                            case TypeButtonAction.exitInterface:
                                {
                                    guideOrV.Reculer_interface(false);
                                }
                                break;
                            case TypeButtonAction.increaseVehiclesRegen:
                                {
                                    guide.AgirInterface(ActionInterface.increaseVehicleRegen);
                                }
                                break;
                            case TypeButtonAction.retrieveData:
                                {
                                    guide.AgirInterface(ActionInterface.retrieveData);
                                }
                                break;
                            case TypeButtonAction.getMaterCode:
                                {
                                    guide.AgirInterface(ActionInterface.getMaterCode);
                                }
                                break;
                            case TypeButtonAction.entrerTour:
                                {
                                    guideOrV.towerProfile.GetIn_Tower(false, true, false);
                                }
                                break;
                            case TypeButtonAction.sortirTour:
                                {
                                    // Aelita cannot leave a tower while the aelitaQuitTowerLocked
                                    // constant is on; she only gets a thought bubble.
                                    if (guideOrV.nom == "aelita" && StoryConstantREF.GetByEnum(StoryConstantType.aelitaQuitTowerLocked).IsOn())
                                    {
                                        BubbleThoughtManager.Call(BubbleT.needsToBeInTower, "outchoschendlerquisshunvicovutcharcoder_0", "AELquitTower_0");
                                    }
                                    else
                                    {
                                        guideOrV.towerProfile.GetOut_Tower(false, true);
                                    }
                                }
                                break;
                            case TypeButtonAction.descendreTour:
                                {
                                    guideOrV.towerProfile.ClimbDown_Tower(false);
                                }
                                break;
                            case TypeButtonAction.monterTour:
                                {
                                    guideOrV.towerProfile.Climb_Tower(false);
                                }
                                break;
                            case TypeButtonAction.entrerCore:
                                {
                                    guideOrV.carthageProfile.EnterCore(false);
                                }
                                break;
                            case TypeButtonAction.sortirCore:
                                {
                                    guideOrV.carthageProfile.SortirCore(false);
                                }
                                break;
                            case TypeButtonAction.teleportFromCore:
                                {
                                    guideOrV.carthageProfile.EnterCoreTeleporter();
                                }
                                break;
                            case TypeButtonAction.useTunnel:
                                {
                                    // Passes the tunnel found by HasTunnelProximity as the
                                    // destination, where changeSector below passes null.
                                    guideOrV.ChangerTerritoire(false, true, guideOrV.carthageProfile.HasTunnelProximity());
                                }
                                break;
                            case TypeButtonAction.changeSector:
                                {
                                    guideOrV.ChangerTerritoire(false, true, null);
                                }
                                break;
                            case TypeButtonAction.decypherDiary:
                                {
                                    guide.AgirInterface(ActionInterface.decypherDiary);
                                }
                                break;
                            case TypeButtonAction.destroySector:
                                {
                                    // Destroys the guide's current territory, giving the tower
                                    // looked up from univID_accessibleTower and the JEREMIE camp.
                                    guide.territoire.Detruire(false, Tour.GetByUnivID(guide.univID_accessibleTower, null, false), Camp.JEREMIE, true);
                                }
                                break;
                            case TypeButtonAction.codeLyoko:
                                {
                                    guide.AgirInterface(ActionInterface.codeLyoko);
                                }
                                break;
                            case TypeButtonAction.codeEarth:
                                {
                                    guide.AgirInterface(ActionInterface.codeEarth);
                                }
                                break;
                            case TypeButtonAction.analyzeDNA:
                                {
                                    guide.vehicleProfile.GetOut_OverVehicle(true);
                                    LyokoGuerrier.GetByName(guide.nom).dnaProtocols.DoAnalyze();
                                }
                                break;
                            case TypeButtonAction.repairDNA:
                            case TypeButtonAction.repairEarthCode:
                                {
                                    // If the DNA protocol refuses to get ready, the break leaves
                                    // the inner switch before the character is taken out of the
                                    // vehicle.
                                    if (!LyokoGuerrier.GetByName(guide.nom).dnaProtocols.DnaEC_trySetReadyRepairing(true))
                                    { break; }
                                    guide.vehicleProfile.GetOut_OverVehicle(true);
                                }
                                break;
                            case TypeButtonAction.exchangeDNA:
                                if (LyokoGuerrier.GetByName(guide.nom).dnaProtocols.TrySetReadyExchange())
                                {
                                    guide.vehicleProfile.GetOut_OverVehicle(true);
                                }
                                break;

                            case TypeButtonAction.monterOverbike:
                                {
                                    // Each mount button first makes the vehicle's guide the
                                    // objective and stops movement, then boards, so
                                    // GetIn_Overvehicle sees that vehicle as the target.
                                    guide.SetObjectif(VarG.overbike.GetGuide(), false);
                                    guide.StopMove(true, false);
                                    guide.vehicleProfile.GetIn_Overvehicle(false);
                                }
                                break;
                            case TypeButtonAction.monterOverwing:
                                {
                                    guide.SetObjectif(VarG.overwing.GetGuide(), false);
                                    guide.StopMove(true, false);
                                    guide.vehicleProfile.GetIn_Overvehicle(false);
                                }
                                break;
                            case TypeButtonAction.monterOverboard:
                                {
                                    guide.SetObjectif(VarG.overboard.GetGuide(), false);
                                    guide.StopMove(true, false);
                                    guide.vehicleProfile.GetIn_Overvehicle(false);
                                }
                                break;
                            case TypeButtonAction.descendreOverV:
                                {
                                    guide.vehicleProfile.GetOut_OverVehicle(false);
                                }
                                break;
                            case TypeButtonAction.selfClone:
                                {
                                    GetAByOS<PrgClonageLG>(OSTarget.SC).PreSelectAndExecute(VarG.aelita);
                                }
                                break;
                            case TypeButtonAction.guardianClone:
                                {
                                    GetAByOS<PrgClonageLG>(OSTarget.SC).PreSelectAndExecute(VarG.gardienFonction.capturedLw);
                                }
                                break;
                            case TypeButtonAction.envol:
                                {
                                    Fx_Vmap.Create(FxType.wingsOn, guide.transform.position, guide.territoire, guide.gameObject.layer);
                                }
                                break;
                            case TypeButtonAction.sensePulsations:
                                {
                                    Fx_Vmap.Create(FxType.sensePulsations, guide.transform.position, guide.territoire, guide.gameObject.layer);
                                    bool noTowerFoundAtAll = true;
                                    // Uses Aelita's guide, not this card's: it first checks for an
                                    // activated tower in her territory's GetSuperc result, then
                                    // takes the first activated tower in her exact territory.
                                    if (Camps.xana.HasActivatedTower_In(VarG.aelita.GetGuide().GetTerritoire().GetSuperc()))
                                    {
                                        foreach (Tour t in Camps.xana.GetActivatedTowers())
                                        {
                                            if (t.territoire == VarG.aelita.GetGuide().GetTerritoire())
                                            {
                                                noTowerFoundAtAll = false;
                                                GetA_SC<PrgVMap>().StartResearch(CRDManager.C(t));
                                                t.fow.DoAnalyze(false);
                                                break;
                                            }
                                        }
                                    }
                                    // With no tower in her exact territory, including when the
                                    // first check fails, she gets the no-pulsations thought
                                    // bubble.
                                    if (noTowerFoundAtAll)
                                    {
                                        BubbleThoughtManager.Call(BubbleT.noPulsationsFelt, "[TBD] why?...", "aelita");
                                    }
                                }
                                break;
                            case TypeButtonAction.reloadAP:
                                {
                                    // The warrior name must be set before ExecuteOrClose so the
                                    // reload program acts on this card's character.
                                    GetAByOS<PrgReloadLw>(OSTarget.SC).SetLW(guide.nom);
                                    GetAByOS<PrgReloadLw>(OSTarget.SC).ExecuteOrClose();
                                }
                                break;

                            default:
                                break;
                        }
                        break;
                }
                {
                    // The secondary menu stays open while guideOrV is in a tower or while guide
                    // runs retrieveData, increaseVehicleRegen or getMaterCode; otherwise the main
                    // or maze menu returns.
                    if (!guideOrV.inTour && guide.currentActionInterface != ActionInterface.retrieveData && guide.currentActionInterface != ActionInterface.increaseVehicleRegen && guide.currentActionInterface != ActionInterface.getMaterCode)
                    {
                        QuitMenuSecondaire();
                    }
                }
            }

            // Checked after both menu branches and whatever typeM is, so an exitPod button acts
            // from any menu.
            if (buttonAction == TypeButtonAction.exitPod)
            {
                guideOrV.skidPodProfile.DoExitPod();
            }
        }

        public void DisplayMainMenuIfNoBloc()
        {
            // Acts only while the bloc overlay is inactive; unlike QuitMenuSecondaire it ignores
            // battle state and leaves menuSecondaireD alone.
            if (!graph.bloc.gameObject.activeSelf)
            {
                graph.menuSecondaire.Hide(false);
                if (guide != null && guide.carthageProfile.cPos == CarthagePos.maze)
                {
                    graph.menuMaze.Show(false, SecondaryMenu.none);
                }
                else
                {
                    graph.menuPrincipal.Show(false, SecondaryMenu.none);
                }
            }
        }
        public void QuitMenuSecondaire()
        {
            graph.menuSecondaire.Hide(false);
            graph.menuSecondaireD.Hide(false);

            // The maze menu comes back only in the maze and outside battle; in every other case
            // the main menu does.
            if (guide != null && guide.carthageProfile.cPos == CarthagePos.maze && !guide.battleProfile.inBattle)
            {
                graph.menuMaze.Show(false, SecondaryMenu.none);
            }
            else
            {
                graph.menuPrincipal.Show(false, SecondaryMenu.none);
            }

        }

        /// <summary>
        /// Uses the same true flag that OnOpenStarted passes, and mirrors its tower branch in
        /// reverse.
        /// </summary>
        public void OnLeavingTower()
        {
            graph.menuSecondaire.Hide(true);
            graph.menuPrincipal.Show(true, SecondaryMenu.none);
        }
        public void OnEnteringTower()
        {
            graph.menuPrincipal.Hide(true);
            graph.menuSecondaire.Show(true, SecondaryMenu.actions);
        }
        public void MazeAction(MazeMoveAction mazeAction)
        {
            // The queued move is what OnLyokoGuerrierTick later reads through GetNextMazeAction to
            // highlight the maze buttons.
            guide.carthageProfile.SetMazeMove(mazeAction);
        }

        /// <summary>
        /// clique sur le petit 'confirm' dans une carte com. 
        /// </summary>
        public void BtnClickedConfirm()
        {
            graph.comGauges.Play("comGaugeAnm");
        }

        /// <summary>
        /// clique sur une croix dans une carte com. 
        /// </summary>
        public void BTNcross(TypeMenu typeM, TypeButtonAction buttonAction)
        {
            // Only clicks on a main or maze menu cross clear guideOrV's objective; crosses on
            // other menus only play the dismiss sound.
            PlayOneShot(BanqueSonore.instance.data.comCardDismiss);
            if (typeM == TypeMenu.principal || typeM == TypeMenu.maze) { guideOrV.DeleteObjectif(); }
        }
        #endregion

        public void Btnaction3set(bool a)
        {
            btnaction3ONOFF = a;
        }


        #region Animations

        public override void OnOpenFinished()
        {
            // Scale is reset to 1 before the open animation so a window left scaled by a previous
            // close animation starts at full size.
            graph.annexe.transform.localScale = new Vector3(1f, 1f, 1f); // reset child.scale
            graph.carteanim.gameObject.SetActive(true);
            graph.annexe.anim.Play("annexeCarteOpen");

            // Refreshes the card's warrior and guide references once the window is fully open,
            // before the base handler runs.
            MajImage();
            base.OnOpenFinished();
        }

        public override void OnMaximizedComplete()
        {
            // Reactivates the annex that OnMinimizedComplete deactivated and replays its opening
            // animation.
            graph.annexe.gameObject.SetActive(true);
            graph.annexe.anim.Play("annexeCarteOpen");
        }

        /// <summary>
        /// Needs guide and guideOrV already bound, which OpenFor ensures by calling SetID before
        /// Execution.
        /// </summary>
        public override void OnOpenStarted()
        {
            graph.annexe.gameObject.SetActive(true);
            graph.UpdateBlocDisplay(guide, guideOrV);
            CheckDeadlyDevirt();
            // In a tower the card opens on the actions menu; otherwise it opens on the maze or
            // main menu according to guideOrV's Carthage position.
            if (!guideOrV.inTour)
            {
                if (guideOrV.carthageProfile.cPos == CarthagePos.maze)
                {
                    graph.menuMaze.Show(true, SecondaryMenu.none);
                }
                else
                {
                    graph.menuPrincipal.Show(true, SecondaryMenu.none);
                }
                graph.menuSecondaire.Hide(true);
                graph.menuSecondaireD.Hide(true);
            }
            else
            {
                graph.menuPrincipal.Hide(true);
                graph.menuSecondaire.Show(true, SecondaryMenu.actions);
                graph.menuSecondaireD.Hide(true);
            }
        }

        public override void OnCloseStarted(bool direct = false)
        {
            // Only the annex close animation starts here; unbinding waits for OnCloseFinished.
            graph.annexe.anim.Play("annexeCarteClose");
        }

        public override void OnMinimizedComplete()
        {
            graph.annexe.gameObject.SetActive(false);
            // While the lock is active, minimising any card disables the graph component of each
            // card in ordreCartesLOCK.
            if (lockGlobal) { foreach (PrgComCarte item in ordreCartesLOCK) { item.graph.enabled = false; } }
        }

        public override void OnCloseFinished()
        {
            // Unbinds before the base close runs, so the card is free again for OpenFor by the
            // time closing completes.
            this.RazID();
            graph.secondaryMenu = SecondaryMenu.none;
            graph.OnCloseFinished();
            base.OnCloseFinished();
        }

        public override string GetDynamicTitleName()
        {
            // A bound card shows the translated window name, a space and the character's
            // translated name; a free card shows the window name alone.
            if (nom != "")
            {
                return GetFenetre_TranslatedName() + " " + RefLyokoLife.Get(nom).nomTraduit;
            }
            else
            {
                return GetFenetre_TranslatedName();
            }
        }

        #endregion

        /// <summary>
        /// Both references are looked up from nom, so the card animation follows whichever
        /// character SetID or OnOpenFinished last bound.
        /// </summary>
        public void MajImage()
        {
            graph.carteanim.SetLGref(LyokoGuerrier.GetByName(nom));
            graph.carteanim.SetGuideRef(LyokoGuerrier.GetByName(nom).GetGuide());
        }

        public void MajTimerJauge()
        {
            // The gauge mirrors the guide's superspeed gauge value; it is refreshed from
            // MAJ_caracsCarte on each tick.
            graph.carteanim.SetGaugeValue(guide.GetSuperspeedGauge());
        }

        #region anims

        /// <summary>
        /// Each of these animations just activates its child object on the card animation.
        /// </summary>
        public void AnimpertePV()
        {
            graph.carteanim.pertePV.SetActive(true);
        }

        public void AnimregainPV()
        {
            graph.carteanim.regainPV.SetActive(true);
        }

        public void AnimregainAP()
        {
            graph.carteanim.regainAP.SetActive(true);
        }

        public void AnimperteAP()
        {
        }

        #endregion
    }
}
