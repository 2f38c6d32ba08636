using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Cytato creature. Each public method takes depuisDevirt: when true, one extra step runs
    /// first, then the call that always runs. With the default false, only that second call
    /// happens.
    /// </summary>
    public class CytatoFonctions : CreatureUnique
    {
		public void __BB_OBFUSCATOR_28(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_0(); }
			base.__BB_OBFUSCATOR_2();
		}
		public void __BB_OBFUSCATOR_6(bool depuisDevirt = false){
			if (depuisDevirt) { RazClassique(); }
			__BB_OBFUSCATOR_39();
		}
		public void __BB_OBFUSCATOR_7(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_51(); }
			__BB_OBFUSCATOR_55();
		}
		/// <summary>
		/// This method runs the same pair as RAZ.
		/// </summary>
		public void __BB_OBFUSCATOR_16(bool depuisDevirt = false){
			if (depuisDevirt) { RazClassique(); }
			RazMinimum();
		}
		public void __BB_OBFUSCATOR_11(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_0(); }
			__BB_OBFUSCATOR_75();
		}
		public void __BB_OBFUSCATOR_25(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_34(); }
			__BB_OBFUSCATOR_75();
		}
		public void RAZ(bool depuisDevirt = false){
			if (depuisDevirt) { RazClassique(); }
			RazMinimum();
		}
		public void __BB_OBFUSCATOR_27(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_64(); }
			__BB_OBFUSCATOR_47();
		}
		public void __BB_OBFUSCATOR_12(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_30(); }
			__BB_OBFUSCATOR_68();
		}
		public void __BB_OBFUSCATOR_15(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_30(); }
			__BB_OBFUSCATOR_68();
		}
		public void __BB_OBFUSCATOR_2(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_51(); }
			RazMinimum();
		}
		public void __BB_OBFUSCATOR_3(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_18(); }
			__BB_OBFUSCATOR_31();
		}
		public void __BB_OBFUSCATOR_20(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_51(); }
			__BB_OBFUSCATOR_39();
		}
		public void __BB_OBFUSCATOR_24(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_34(); }
			__BB_OBFUSCATOR_47();
		}
		/// <summary>
		/// The constructor sets the inherited nom field before any other method on the instance can
		/// run.
		/// </summary>
		public CytatoFonctions()
        {
            nom = "cytato";
        }
		public void __BB_OBFUSCATOR_26(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_30(); }
			base.__BB_OBFUSCATOR_2();
		}
		public void __BB_OBFUSCATOR_9(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_18(); }
			__BB_OBFUSCATOR_55();
		}
		public void __BB_OBFUSCATOR_18(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_18(); }
			__BB_OBFUSCATOR_35();
		}
		public void __BB_OBFUSCATOR_10(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_51(); }
			RazMinimum();
		}
		public void __BB_OBFUSCATOR_13(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_34(); }
			__BB_OBFUSCATOR_75();
		}
		public void __BB_OBFUSCATOR_5(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_51(); }
			base.__BB_OBFUSCATOR_2();
		}
		public void __BB_OBFUSCATOR_4(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_51(); }
			__BB_OBFUSCATOR_47();
		}
		public void __BB_OBFUSCATOR_8(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_34(); }
			base.__BB_OBFUSCATOR_2();
		}
		public void __BB_OBFUSCATOR_1(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_64(); }
			__BB_OBFUSCATOR_75();
		}
		public void __BB_OBFUSCATOR_0(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_0(); }
			__BB_OBFUSCATOR_55();
		}
		public void __BB_OBFUSCATOR_23(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_18(); }
			RazMinimum();
		}
		public void __BB_OBFUSCATOR_19(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_0(); }
			RazMinimum();
		}
		public void __BB_OBFUSCATOR_14(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_0(); }
			__BB_OBFUSCATOR_75();
		}
		public void __BB_OBFUSCATOR_21(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_18(); }
			__BB_OBFUSCATOR_39();
		}
		public void __BB_OBFUSCATOR_22(bool depuisDevirt = false){
			if (depuisDevirt) { __BB_OBFUSCATOR_54(); }
			__BB_OBFUSCATOR_68();
		}
		public void __BB_OBFUSCATOR_17(bool depuisDevirt = false){
			if (depuisDevirt) { base.__BB_OBFUSCATOR_0(); }
			__BB_OBFUSCATOR_31();
		}
    }
}
