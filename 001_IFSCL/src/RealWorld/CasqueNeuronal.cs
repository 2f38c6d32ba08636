using Beebyte.Obfuscator;

namespace IFSCL.RealWorld
{
	[Skip]
	public class CasqueNeuronal
	{

		public static float maxEnergyValue = 30;
		static float nuclearEnergy;

		//Check if the brain is charged
		public static bool IsCharged() {
			return nuclearEnergy >= maxEnergyValue;
		}

		//Get remaining charge of the headset
		public static float GetEnergyValue() {
			return nuclearEnergy;
		}

		//Add energy onto the brain
		public static void AddEnergy(int a) {
			// No upper clamp here, so the charge can pass the maximum of 30.
			nuclearEnergy += a;
			NuclearDisplay.UpdateAll();
		}

		//Set brain remaining charge
		public static void SetEnergy(int a) {
			// Unlike AddEnergy, this does not refresh the display.
			nuclearEnergy = a;
		}
	}
}
