using UnityEngine;
using Beebyte.Obfuscator;

namespace IFSCL.RealWorld
{
	[Skip]
	public class ScBattery : MonoBehaviour
	{

		public static float maxEnergyValue = 100f;

		[Skip]public static float nuclearEnergy = 100f;

        public Transform spawnContainer;

		//Get the current energy of the battery
		public static float GetEnergyValue() {
			return nuclearEnergy;
		}

		//Sets the nuclear energy.
		public static void SetEnergy(float _amount) {
			// Compare before clamping, so re-setting an already empty battery to zero or below
			// does not warn the computer again.
			bool changed = nuclearEnergy != _amount;
			nuclearEnergy = _amount;

			if(nuclearEnergy < 0) {
				nuclearEnergy = 0;
			}
			if(nuclearEnergy > maxEnergyValue) {
				nuclearEnergy = maxEnergyValue;
			}

			//UPDATES
			if(Application.isPlaying) {
				NuclearDisplay.UpdateAll();
			}

			// Warns only on the call that changes the value and leaves it at zero, e.g. 5 minus 10
			// gives zero and one warning.
			if(nuclearEnergy == 0 && changed) {
				SupercalculateurLocManager.instance.OnMissingNuclearEnergy();
			}
		}

		//Remove energy from the battery
		public static void RemoveNuclearEnergy(int _amount) {
			SetEnergy(nuclearEnergy - _amount);
		}

		//Restore the energy from a saved game
		public static void LoadFromSaveGame(float _batteryEnergy = -1f)
		{
			// A value of -1 means no saved energy, so the current level stays.
			if (_batteryEnergy != -1f) {
				SetEnergy(_batteryEnergy);
			}
		}

		public void OnInteraction(InteractiveElement ie) {
			var eventType = ie.interactiveEventType;

			switch(eventType) {
				case InteractiveEventType.evScBatteryPut:
					break;
			}
		}

		//Check if the battery energy is at 0
		public bool IsBatteryDepleted() {
			return nuclearEnergy <= 0;
		}

		//Try to remove an amount and return the used amount
		public static int TakeBatteryEnergy(int _amount) {
			var energyBefore = GetEnergyValue();
			RemoveNuclearEnergy(_amount);
			// Clamping means this can be less than asked: with 3 left, taking 10 measures 3.
			var energyMesured = energyBefore - GetEnergyValue();

			if(energyMesured < 0) {
				return 0;
			} else {
				// A fractional drain like 2.5 reports 2.
				return Mathf.FloorToInt(energyMesured);
			}
		}
	}
}
