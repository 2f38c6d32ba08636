/*
 * Holds one shared agenda of five days and refreshes each day's content, reporting true when the
 * days are first built or any day's update returns true.
 */
using Beebyte.Obfuscator;
using TMPro;
using UnityEngine.UI;

namespace IFSCL {
	public class PlayerAgenda {
		public static PlayerAgenda instance;

		public AgendaDay[] agendaDays;
		
		/// <summary>
		/// Works on the static instance, not this. The first call builds days 0 to 4 and returns
		/// true without updating them; later calls update every day, even after one returns true.
		/// </summary>
		public bool UpdateAgendaDays() {
			if(instance.agendaDays == null) { 
				instance.agendaDays = new AgendaDay[] { 
					new AgendaDay(0), new AgendaDay(1), new AgendaDay(2), new AgendaDay(3), new AgendaDay(4)
				};
				return true;
			}

			var result = false;
			foreach(var agendaDay in instance.agendaDays) {
				if(!result) result = agendaDay.UpdateContent();
				else agendaDay.UpdateContent();
			}
			return result;
		}
		
        public static void Initialiser() {
            if(instance == null) new PlayerAgenda();
        }

        public PlayerAgenda() {
            // This must come before UpdateAgendaDays, because that method reads the static field
            // and would find it null.
            instance = this;
            UpdateAgendaDays();
        }
	}
}
