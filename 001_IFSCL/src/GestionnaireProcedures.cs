/*
 * Holds one shared Procedure per ProcedureG value as static fields, and offers helpers that
 * deactivate every procedure in Procedure.liste and report that a procedure is unavailable.
 * StringPasDispo builds the message text, and Msg_pas_init_sansNom displays it.
 */
namespace IFSCL
{
	public class GestionnaireProcedures
	{
		/// <summary>
		/// Static initializers run in declaration order the first time the class is used, so each
		/// Procedure here is built once and shared by all callers.
		/// </summary>
		public static Procedure transf = new Procedure(ProcedureG.transf);

		public static Procedure transp = new Procedure(ProcedureG.transp);

		public static Procedure virt = new Procedure(ProcedureG.virt);

		public static Procedure diffvirt = new Procedure(ProcedureG.diffvirt);

		public static Procedure frontrevirt = new Procedure(ProcedureG.frontrevirt);

		/// <summary>
		/// The field named transition wraps ProcedureG.link; the field name and the value differ.
		/// </summary>
		public static Procedure transition = new Procedure(ProcedureG.link);

		public static Procedure cdprog = new Procedure(ProcedureG.cd_prog);

		public static Procedure fdprog = new Procedure(ProcedureG.fd_prog);

		public static Procedure fenleren = new Procedure(ProcedureG.fenleren);

		public static Procedure modif_voix = new Procedure(ProcedureG.modif_voix);

		public static Procedure gmap = new Procedure(ProcedureG.gmap);

		public static Procedure gmap_telecom = new Procedure(ProcedureG.gmapTelecom);

		public static Procedure nethack = new Procedure(ProcedureG.nethack);

		public static Procedure inhibiteurs = new Procedure(ProcedureG.inhib);

		public static Procedure cryptosmasher = new Procedure(ProcedureG.crypto);

		public static Procedure tunnel = new Procedure(ProcedureG.tunnel);

		public static Procedure elevatorlock = new Procedure(ProcedureG.elevatorlock);

		public static Procedure superscan = new Procedure(ProcedureG.superscan);

		public static Procedure ultrascan = new Procedure(ProcedureG.ultrascan);

		public static Procedure connectLyoko = new Procedure(ProcedureG.connectLyoko);

		public static Procedure seaSensors = new Procedure(ProcedureG.seasensors);

		public static Procedure phone = new Procedure(ProcedureG.phone);

		public static Procedure clone = new Procedure(ProcedureG.clone);

		public static Procedure reloadLw = new Procedure(ProcedureG.weaponreload);

		public static Procedure skidcontrol = new Procedure(ProcedureG.skid_control);

		public static Procedure fd_mcodeinit = new Procedure(ProcedureG.mcodeinit);

		public static void RazALL()
		{
			// Iterates Procedure.liste rather than the fields above, so whatever that list holds
			// gets DesactiverFromGestionnaire.
			foreach (Procedure item in Procedure.liste)
			{
				item.DesactiverFromGestionnaire();
			}
		}

		public static void Msg_pas_init_sansNom()
		{
			// Shows the message in grey on the current output without a procedure name, passing
			// OSTarget.NONE.
			MSG.AffMultiple_OnCurrent(GestionnaireProcedures.StringPasDispo(), MSGcolor.grey, OSTarget.NONE);
		}

		public static string StringPasDispo()
		{
			// Joins the looked-up words for "procedure" and "indispo" with a single space between
			// them.
			return MSG.GetWord("procedure") + " " + MSG.GetWord("indispo");
		}
	}
}
