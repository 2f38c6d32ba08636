namespace IFSCL
{
	/// <summary>
	/// Static costs; field initialisers run on first use of this class, which is when each cost
	/// joins Depense.liste, in declaration order.
	/// </summary>
	public class DepensesEnergetiques
    {
        /// <summary>
        /// supprimer des objets qui font des degats 
        /// (utilisable et placable)
        /// </summary>
        public static Depense drain = new Depense(1500, DepenseType.drain, true, true);
        /// <summary>
        /// temps que la surface est sous controle xanal
        /// </summary>
        public static Depense territoireSurface = new Depense(1800, DepenseType.territoireSurface, true, false);
        /// <summary>
        /// temps que les mains de xana sont visibles sur carte scan
        /// </summary>
        public static Depense territoireMain = new Depense(2000, DepenseType.territoireMain, true, false);
        /// <summary>
        /// permettre activation remote vanish des objets de sector 3,4 ou 5
        /// si on active le calque fenleren de carte scan
        /// </summary>
        public static Depense fenleren = new Depense(3000, DepenseType.fenleren, false, false);
        /// <summary>
        /// tourelle b et wormholes 
        /// (placable)
        /// </summary>
        public static Depense build = new Depense(3500, DepenseType.virtualbuilder, false, false);
        /// <summary>
        /// permettre activation remote reboot des objets de sector 3,4 ou 5
        /// si on active le calque fenleren de carte scan
        /// </summary>
        public static Depense reboot = new Depense(3000, DepenseType.reboot, false, false);
        /// <summary>
        /// tourelle laser, bazooka, scorpion 
        /// (placable)
        /// </summary>
        public static Depense tour = new Depense(1000, DepenseType.tour, true, false);
        /// <summary>
        /// maintien des scanners utilisables et placables
        /// </summary>
        public static Depense scanner = new Depense(1000, DepenseType.scanners, false, false);
        /// <summary>
        /// ouvrir une entree pour editer un fragment de journal scientifique
        /// </summary>
        public static Depense decryptageJournal = new Depense(1000, DepenseType.decryptage, true, false);
        /// <summary>
        /// se teleporter dans des veh une foi dans l'arena
        /// </summary>
        public static Depense overvehicule = new Depense(500, DepenseType.overvehicule, true, false);
        /// <summary>
        /// pour activer la tour avec le minigame dans le hall
        /// </summary>
        public static Depense activationTunnelLyoko = new Depense(200, DepenseType.tunnelSector, true, false);

        /// <summary>
        /// sphere des XLR
        /// </summary>
        public static Depense metascan = new Depense(200, DepenseType.metascan, true, false);

        /// <summary>
        /// cryptosmasher
        /// </summary>
        public static Depense cryptoSmasher = new Depense(500, DepenseType.cryptosmasher, false, false);
        /// <summary>
        /// set cryptosmasher cost based on depth scan progress
        /// </summary>
        public static int cryptoSmasherBase = 500;
        /// <summary>
        /// Values kept apart from cryptoSmasher's own maintien of 500; cryptoSmasherBase equals
        /// that starting value, and changing either does not update the Depense.
        /// </summary>
        public static int cryptoSmasherBoost = 900; 

		/// <summary>
		/// decrypte ces salles la
		/// </summary>
		public static Depense towerCombination = new Depense(4000, DepenseType.towerCombination, true, false);

        /// <summary>
        /// ouvrir l'entrée d'une tour bonusPD et apparition tour bonus pd
        /// </summary>
        public static Depense firewall = new Depense(200, DepenseType.firewall, false, false);

        /// <summary>
        /// Same upkeep as scanner and skidbladnir: 1000.
        /// </summary>
        public static Depense netControl = new Depense(1000, DepenseType.netcontrol, false, false);

        /// <summary>
        /// ON consomme du %PD dans un menus (navskid)
        /// </summary>
        public static Depense skidbladnir = new Depense(1000, DepenseType.skidbladnir, false, false);
        /// <summary>
        /// depense pour depenser des PD 
        /// </summary>
        public static Depense navskid = new Depense(250, DepenseType.navskid, false, false);

        /// <summary>
        /// moteur skidbladnir 
        /// </summary>
        public static Depense garageSkid = new Depense(600, DepenseType.garageSkid, true, false);
        /// <summary>
        /// ouvrir le tunnel dans le tunnel
        /// </summary>
        public static Depense skidTeleport = new Depense(1500, DepenseType.skidTeleport, true, false);

        /// <summary>
        /// astuces jeremie
        /// </summary>
        public static Depense jeremification = new Depense(1250, DepenseType.jeremification, false, false);

        /// <summary>
        /// reactiver les mécanismes de clonage
        /// </summary>
        public static Depense cloneae = new Depense(1500, DepenseType.cloneae, false, false);

        /// <summary>
        /// Activer un spectre (disponible/sur une carte scan)
        /// </summary>
        public static Depense spectreTerrestre = new Depense(750, DepenseType.spectre, true, false);




        /// <summary>
        /// Apparition des ailes virtuelles de maribounta dans le sc1
        /// </summary>
        public static Depense marabounta = new Depense(800, DepenseType.marabounta, false, false);

        /// <summary>
        /// AntiXana prototype depense
        /// </summary>
		public static Depense antiXana_proto = new Depense(2000, DepenseType.antiXana_proto, true, false);

        /// <summary>
        /// Shutdown clc tower with antixanamk2 for this delay 
        /// </summary>
        public static Depense antiXana_mk2 = new Depense(3000, DepenseType.antiXana_Mk2, true, false);

        /// <summary>
        /// Shutdown clc tower with antixanamk13 for this delay
        /// or during End Level after EpicWin AntiXana 13
        /// </summary>
        public static Depense antiXana_mk13 = new Depense(7000, DepenseType.antiXana_Mk13, true, false);

    }

}
