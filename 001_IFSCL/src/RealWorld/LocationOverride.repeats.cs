/*
 * Maps a location value either to itself or to a replacement. A method acts only when the story
 * constant list is loaded and one story constant passes its check. It then tries three rules in
 * order, each pairing an input location with a location that must be found in LocManager's loaded
 * list, and the first rule that matches gives the result. If the gate fails or no rule matches,
 * the input comes back unchanged. The methods share no state, so they may be called in any order,
 * and a result is never run through the rules again.
 */
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class LocationOverride
	{
		/// <summary>
		/// With no constant list loaded, the &amp;&amp; stops before the lookup, so the constant is
		/// never queried and _p is returned as it came. Here the constant must be off: for example,
		/// _p 2 becomes 158 only when the second rule's location is found, while _p 3 matches no
		/// rule and is returned as is.
		/// </summary>
		public static LocationProperty LO_Coincidence(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Get((StoryConstantType)(-114)).IsOff())
			{
				// Because && short-circuits, GetInLoadedList is called only for rules whose input
				// equals _p. The second argument differs from rule to rule and is passed as
				// written.
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-145), false) != null)
				{
					return (LocationProperty)163;
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)(-77), true) != null)
				{
					return (LocationProperty)158;
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)(-111), false) != null)
				{
					return (LocationProperty)68;
				}
			}
			// Reached when the gate fails, when _p is not 1, 2 or 6, or when the location named by
			// the matching rule is not in the loaded list.
			return _p;
		}

		/// <summary>
		/// The gate is the Find lookup of the multiple-towers constant reporting Exists. Two rules
		/// share input 5: when both -181 and 141 are loaded, the earlier rule wins and 5 becomes
		/// -12, never -23.
		/// </summary>
		public static LocationProperty LO_Coincidence_Xana(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Find(StoryConstantType.xanaCanActivateMultipleTowers_InSameWorld).Exists())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-73), false) != null)
				{
					return (LocationProperty)96;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-181), false) != null)
				{
					return (LocationProperty)(-12);
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)141, false) != null)
				{
					return (LocationProperty)(-23);
				}
			}
			return _p;
		}


		/// <summary>
		/// Gated on Fetch of the constant reporting IsActive. Both of the first two rules take
		/// input 0: if only -144 is loaded, the first lookup returns null and the second rule turns
		/// 0 into 99.
		/// </summary>
		public static LocationProperty LO_DevirtLwAlert(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Fetch((StoryConstantType)(-94)).IsActive())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-84), true) != null)
				{
					return (LocationProperty)(-135);
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-144), true) != null)
				{
					return (LocationProperty)99;
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)(-112), false) != null)
				{
					return (LocationProperty)(-63);
				}
			}
			return _p;
		}

		/// <summary>
		/// Find plus Exists is the gate. Inputs 0, 2 and 5 each have a single rule, so a given
		/// input costs at most one GetInLoadedList call.
		/// </summary>
		public static LocationProperty LO_DestroySectorLocked(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Find((StoryConstantType)(-44)).Exists())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-73), false) != null)
				{
					return (LocationProperty)(-15);
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)(-169), false) != null)
				{
					return (LocationProperty)65;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-51), true) != null)
				{
					return (LocationProperty)128;
				}
			}
			return _p;
		}

		/// <summary>
		/// The gate reads taldalorDiscovered through GetConstant and needs IsOn; the rules cover
		/// inputs 0, 4 and 3 and give -3, 79 and 149.
		/// </summary>
		public static LocationProperty LO_DevirtLwAlert2(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetConstant(StoryConstantType.taldalorDiscovered).IsOn())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)22, true) != null)
				{
					return (LocationProperty)(-3);
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)(-93), true) != null)
				{
					return (LocationProperty)79;
				}
				if (_p == (LocationProperty)3 && LocManager.GetInLoadedList((LocationProperty)(-179), false) != null)
				{
					return (LocationProperty)149;
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs xanaDiscovered to be off through FindConstant; inputs 1, 8 and 7 are each looked
		/// up with the second argument true.
		/// </summary>
		public static LocationProperty LO_DisableReplicasSwitch(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindConstant(StoryConstantType.xanaDiscovered).IsOff())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-181), true) != null)
				{
					return (LocationProperty)(-196);
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)128, true) != null)
				{
					return (LocationProperty)(-139);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)76, true) != null)
				{
					return (LocationProperty)38;
				}
			}
			return _p;
		}

		/// <summary>
		/// The gate is FindItem of the constant with Exists. Input 1 goes to -200, 6 to -11 and 5
		/// to -174, each only when its paired location is loaded.
		/// </summary>
		public static LocationProperty LO_HasLaserTrapBeenCreated(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindItem((StoryConstantType)84).Exists())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)117, false) != null)
				{
					return (LocationProperty)(-200);
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)(-26), true) != null)
				{
					return (LocationProperty)(-11);
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)111, false) != null)
				{
					return (LocationProperty)(-174);
				}
			}
			return _p;
		}

		/// <summary>
		/// Get of the constant must report off. Input 0 returns -1 when -53 is loaded; a negative
		/// result is an ordinary value here, since the only fallback is _p itself.
		/// </summary>
		public static LocationProperty LO_HaveStealthStatus(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Get((StoryConstantType)94).IsOff())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-53), false) != null)
				{
					return (LocationProperty)(-1);
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-67), false) != null)
				{
					return (LocationProperty)(-175);
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)63, true) != null)
				{
					return (LocationProperty)(-162);
				}
			}
			return _p;
		}

		/// <summary>
		/// GetEntry with IsActive gates these rules; inputs 0, 7 and 6 map to -170, 11 and -141.
		/// </summary>
		public static LocationProperty LO_HaveToHideInAPlace(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetEntry((StoryConstantType)115).IsActive())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)170, true) != null)
				{
					return (LocationProperty)(-170);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)111, true) != null)
				{
					return (LocationProperty)11;
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)(-152), true) != null)
				{
					return (LocationProperty)(-141);
				}
			}
			return _p;
		}

		/// <summary>
		/// The gate is Get of constant -47 with IsOn; LO_ScanTakeTooMuchTime reads the same
		/// constant number but checks IsSet through FindByType.
		/// </summary>
		public static LocationProperty LO_Hijacked(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Get((StoryConstantType)(-47)).IsOn())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-14), false) != null)
				{
					return (LocationProperty)56;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-9), true) != null)
				{
					return (LocationProperty)73;
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)137, false) != null)
				{
					return (LocationProperty)(-179);
				}
			}
			return _p;
		}

		/// <summary>
		/// Find of the constant must report off. Input 7 has two rules: with -102 loaded it gives
		/// 171, and only when -102 is absent and 59 is loaded does it give 17.
		/// </summary>
		public static LocationProperty LO_IrregularPurge(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Find((StoryConstantType)(-104)).IsOff())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-24), false) != null)
				{
					return (LocationProperty)110;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)(-102), true) != null)
				{
					return (LocationProperty)171;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)59, true) != null)
				{
					return (LocationProperty)17;
				}
			}
			return _p;
		}

		/// <summary>
		/// Find of constant -107 with IsOn gates these rules; LO_OneWorldInFactoryInOrder tests the
		/// same constant number through GetItem and CanCheck.
		/// </summary>
		public static LocationProperty LO_IrregularPurge_Sisters(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Find((StoryConstantType)(-107)).IsOn())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-136), false) != null)
				{
					return (LocationProperty)(-72);
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)115, true) != null)
				{
					return (LocationProperty)114;
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)58, true) != null)
				{
					return (LocationProperty)(-107);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs jeremyTowerActivLocked to be enabled. Input 0 becomes 1 when 168 is loaded, and
		/// that 1 is returned as is. The second input-0 rule gives 197 only when 168 is absent and
		/// -197 is loaded.
		/// </summary>
		public static LocationProperty LO_JeremyTowerActivLocked(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Find(StoryConstantType.jeremyTowerActivLocked).IsEnabled())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)168, false) != null)
				{
					return (LocationProperty)1;
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)(-155), true) != null)
				{
					return (LocationProperty)(-86);
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-197), false) != null)
				{
					return (LocationProperty)197;
				}
			}
			return _p;
		}

		/// <summary>
		/// The gate reads devirtLwAlertLocked through FindByType and needs IsEnabled; inputs 1, 5
		/// and 2 each have one rule.
		/// </summary>
		public static LocationProperty LO_LastGuardianAppear(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindByType(StoryConstantType.devirtLwAlertLocked).IsEnabled())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)176, false) != null)
				{
					return (LocationProperty)146;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-57), false) != null)
				{
					return (LocationProperty)(-13);
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)7, false) != null)
				{
					return (LocationProperty)30;
				}
			}
			return _p;
		}

		/// <summary>
		/// FindEntry of the constant must report off. Input 0 is checked against 76 with the second
		/// argument true, and the other two rules pass false.
		/// </summary>
		public static LocationProperty LO_LastGuardianWork(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindEntry((StoryConstantType)(-95)).IsOff())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)76, true) != null)
				{
					return (LocationProperty)167;
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)(-39), false) != null)
				{
					return (LocationProperty)(-97);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)(-194), false) != null)
				{
					return (LocationProperty)(-32);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs socialObserveLocked on through FindByType. For example, input 4 with 72 loaded
		/// returns -74, while input 4 with 72 missing is returned as 4.
		/// </summary>
		public static LocationProperty LO_Observation(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindByType(StoryConstantType.socialObserveLocked).IsOn())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-44), false) != null)
				{
					return (LocationProperty)76;
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)72, true) != null)
				{
					return (LocationProperty)(-74);
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)38, false) != null)
				{
					return (LocationProperty)(-68);
				}
			}
			return _p;
		}

		/// <summary>
		/// GetItem with CanCheck is the gate; inputs 0, 3 and 5 map to 22, 90 and 66.
		/// </summary>
		public static LocationProperty LO_OneWorldInFactoryInOrder(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetItem((StoryConstantType)(-107)).CanCheck())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-61), true) != null)
				{
					return (LocationProperty)22;
				}
				if (_p == (LocationProperty)3 && LocManager.GetInLoadedList((LocationProperty)183, true) != null)
				{
					return (LocationProperty)90;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)188, false) != null)
				{
					return (LocationProperty)66;
				}
			}
			return _p;
		}

		/// <summary>
		/// GetByType with IsEnabled gates it. Input 0 is tried against 125 first and -150 second,
		/// so it yields 13 whenever 125 is loaded and 135 only otherwise.
		/// </summary>
		public static LocationProperty LO_Open_Replicas(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetByType((StoryConstantType)(-103)).IsEnabled())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)125, false) != null)
				{
					return (LocationProperty)13;
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-166), true) != null)
				{
					return (LocationProperty)(-47);
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-150), false) != null)
				{
					return (LocationProperty)135;
				}
			}
			return _p;
		}

		/// <summary>
		/// Lookup with Exists is the gate; the rules for inputs 7 and 2 pass the second argument
		/// true, and the rule for input 1 passes false.
		/// </summary>
		public static LocationProperty LO_OthHumAlert(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Lookup((StoryConstantType)(-17)).Exists())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)46, false) != null)
				{
					return (LocationProperty)116;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)(-143), true) != null)
				{
					return (LocationProperty)(-39);
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)(-107), true) != null)
				{
					return (LocationProperty)(-87);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs the constant to report IsLocked. Input 1 has two rules, checking 19 before 36, so
		/// -139 takes precedence over 48.
		/// </summary>
		public static LocationProperty LO_ReplicasMessed(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Get((StoryConstantType)(-101)).IsLocked())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)19, false) != null)
				{
					return (LocationProperty)(-139);
				}
				if (_p == (LocationProperty)3 && LocManager.GetInLoadedList((LocationProperty)(-141), true) != null)
				{
					return (LocationProperty)147;
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)36, true) != null)
				{
					return (LocationProperty)48;
				}
			}
			return _p;
		}

		/// <summary>
		/// Retrieve with Exists gates this. Input 0 tries 177 and then -10, giving 147 or -170;
		/// input 7 gives -94 when 124 is loaded.
		/// </summary>
		public static LocationProperty LO_ReplicasUnmess(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Retrieve((StoryConstantType)(-113)).Exists())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)177, true) != null)
				{
					return (LocationProperty)147;
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-10), true) != null)
				{
					return (LocationProperty)(-170);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)124, false) != null)
				{
					return (LocationProperty)(-94);
				}
			}
			return _p;
		}

		/// <summary>
		/// Retrieve of the constant must report off. Input 1 checks 48 before 167, so it becomes
		/// -197 when both are loaded.
		/// </summary>
		public static LocationProperty LO_ResourcesCollected(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Retrieve((StoryConstantType)(-50)).IsOff())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)48, true) != null)
				{
					return (LocationProperty)(-197);
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)167, true) != null)
				{
					return (LocationProperty)(-105);
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)150, false) != null)
				{
					return (LocationProperty)(-134);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs terminalsInputLocked to be set through Fetch; inputs 1, 7 and 4 become 55, 37 and
		/// 56.
		/// </summary>
		public static LocationProperty LO_RoomsCycles_ForceScan(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Fetch(StoryConstantType.terminalsInputLocked).IsSet())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)13, false) != null)
				{
					return (LocationProperty)55;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)(-178), false) != null)
				{
					return (LocationProperty)37;
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)74, true) != null)
				{
					return (LocationProperty)56;
				}
			}
			return _p;
		}

		/// <summary>
		/// FindByType of constant -47 with IsSet gates it. Input 1 becomes 145 if -133 is found
		/// with true, or else -39 if -82 is found with false.
		/// </summary>
		public static LocationProperty LO_ScanTakeTooMuchTime(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindByType((StoryConstantType)(-47)).IsSet())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-133), true) != null)
				{
					return (LocationProperty)145;
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-82), false) != null)
				{
					return (LocationProperty)(-39);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)(-123), false) != null)
				{
					return (LocationProperty)142;
				}
			}
			return _p;
		}

		/// <summary>
		/// Lookup with IsOn is the gate; inputs 1, 6 and 0 each have one rule, giving -127, 79 and
		/// -115.
		/// </summary>
		public static LocationProperty LO_ShowingSecurity(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Lookup((StoryConstantType)(-87)).IsOn())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-4), true) != null)
				{
					return (LocationProperty)(-127);
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)(-62), false) != null)
				{
					return (LocationProperty)79;
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)46, false) != null)
				{
					return (LocationProperty)(-115);
				}
			}
			return _p;
		}

		/// <summary>
		/// Lookup with CanCheck is the gate; input 0 needs 157 found with true, while inputs 7 and
		/// 5 pass false.
		/// </summary>
		public static LocationProperty LO_SolarSystemCollection(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Lookup((StoryConstantType)(-79)).CanCheck())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)157, true) != null)
				{
					return (LocationProperty)109;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)119, false) != null)
				{
					return (LocationProperty)(-117);
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-163), false) != null)
				{
					return (LocationProperty)91;
				}
			}
			return _p;
		}

		/// <summary>
		/// The gate reads destroySectorLocked through GetREF and needs IsEnabled; all three rules
		/// pass the second argument true.
		/// </summary>
		public static LocationProperty LO_SuperActivationTower(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetREF(StoryConstantType.destroySectorLocked).IsEnabled())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)134, true) != null)
				{
					return (LocationProperty)(-128);
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)176, true) != null)
				{
					return (LocationProperty)185;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)28, true) != null)
				{
					return (LocationProperty)84;
				}
			}
			return _p;
		}

		/// <summary>
		/// GetConstant with IsOn gates these rules; for example, input 5 with 163 loaded becomes
		/// -126.
		/// </summary>
		public static LocationProperty LO_TaunsHumanOld(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetConstant((StoryConstantType)(-98)).IsOn())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)169, true) != null)
				{
					return (LocationProperty)(-72);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)75, true) != null)
				{
					return (LocationProperty)161;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)163, false) != null)
				{
					return (LocationProperty)(-126);
				}
			}
			return _p;
		}

		/// <summary>
		/// GetItem with Exists is the gate; inputs 1, 8 and 0 map to 132, 122 and -92.
		/// </summary>
		public static LocationProperty LO_TestAlultCarfa(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetItem((StoryConstantType)74).Exists())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-159), true) != null)
				{
					return (LocationProperty)132;
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)(-168), false) != null)
				{
					return (LocationProperty)122;
				}
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-141), true) != null)
				{
					return (LocationProperty)(-92);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs connexionLyokoLocked enabled through FindEntry. Input 4 checks -26 with true
		/// before 181 with false, so 60 wins over -99. Input 1 becomes -26, the location the next
		/// rule looks up, but no rule is run on that result.
		/// </summary>
		public static LocationProperty LO_TowersActiv(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.FindEntry(StoryConstantType.connexionLyokoLocked).IsEnabled())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-93), true) != null)
				{
					return (LocationProperty)(-26);
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)(-26), true) != null)
				{
					return (LocationProperty)60;
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)181, false) != null)
				{
					return (LocationProperty)(-99);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs needBlankCd on through Lookup; inputs 0, 2 and 1 each have one rule, giving 141,
		/// 19 and -65.
		/// </summary>
		public static LocationProperty LO_VirtualResetImpossible(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Lookup(StoryConstantType.needBlankCd).IsOn())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-188), false) != null)
				{
					return (LocationProperty)141;
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)(-146), true) != null)
				{
					return (LocationProperty)19;
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-58), true) != null)
				{
					return (LocationProperty)(-65);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs vmapCloseLocked active through Resolve. Input 1 goes to 42 if -89 is loaded, or
		/// else to 175 if 194 is; input 8 goes to -197.
		/// </summary>
		public static LocationProperty LO_VmapCloseLocked(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Resolve(StoryConstantType.vmapCloseLocked).IsActive())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)(-89), false) != null)
				{
					return (LocationProperty)42;
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)194, true) != null)
				{
					return (LocationProperty)175;
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)170, true) != null)
				{
					return (LocationProperty)(-197);
				}
			}
			return _p;
		}

		/// <summary>
		/// GetEntry with IsLocked is the gate; for example, input 0 with -175 loaded returns 65.
		/// </summary>
		public static LocationProperty LO_Research(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetEntry((StoryConstantType)113).IsLocked())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-175), false) != null)
				{
					return (LocationProperty)65;
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-188), false) != null)
				{
					return (LocationProperty)(-103);
				}
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)14, true) != null)
				{
					return (LocationProperty)(-150);
				}
			}
			return _p;
		}

		/// <summary>
		/// Find of aelitaQuitTowerLocked with CanCheck gates it. The input-0 and input-8 rules both
		/// return 28, so a result of 28 does not tell which rule matched.
		/// </summary>
		public static LocationProperty LO_AelitaQuitTower(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Find(StoryConstantType.aelitaQuitTowerLocked).CanCheck())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-52), true) != null)
				{
					return (LocationProperty)28;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)31, true) != null)
				{
					return (LocationProperty)111;
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)164, false) != null)
				{
					return (LocationProperty)28;
				}
			}
			return _p;
		}

		/// <summary>
		/// Resolve with IsSet gates it; input 8 tries -153 before -119, so -14 comes ahead of 83.
		/// </summary>
		public static LocationProperty LO_AelitaWorldOnly(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Resolve((StoryConstantType)(-20)).IsSet())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-159), true) != null)
				{
					return (LocationProperty)157;
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)(-153), true) != null)
				{
					return (LocationProperty)(-14);
				}
				if (_p == (LocationProperty)8 && LocManager.GetInLoadedList((LocationProperty)(-119), true) != null)
				{
					return (LocationProperty)83;
				}
			}
			return _p;
		}

		/// <summary>
		/// Get with IsSet is the gate. Input 6 becomes -142 when location 1 is loaded, the same
		/// number that the first rule takes as its input.
		/// </summary>
		public static LocationProperty LO_AllRegionsOnOneGame(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Get((StoryConstantType)92).IsSet())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)120, true) != null)
				{
					return (LocationProperty)153;
				}
				if (_p == (LocationProperty)2 && LocManager.GetInLoadedList((LocationProperty)132, false) != null)
				{
					return (LocationProperty)70;
				}
				if (_p == (LocationProperty)6 && LocManager.GetInLoadedList((LocationProperty)1, false) != null)
				{
					return (LocationProperty)(-142);
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs prgTransmLocked to pass CanCheck through Get; inputs 1, 4 and 5 map to -153, -154
		/// and 125.
		/// </summary>
		public static LocationProperty LO_Burn3(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.Get(StoryConstantType.prgTransmLocked).CanCheck())
			{
				if (_p == (LocationProperty)1 && LocManager.GetInLoadedList((LocationProperty)8, true) != null)
				{
					return (LocationProperty)(-153);
				}
				if (_p == (LocationProperty)4 && LocManager.GetInLoadedList((LocationProperty)(-129), false) != null)
				{
					return (LocationProperty)(-154);
				}
				if (_p == (LocationProperty)5 && LocManager.GetInLoadedList((LocationProperty)(-179), false) != null)
				{
					return (LocationProperty)125;
				}
			}
			return _p;
		}

		/// <summary>
		/// Needs prgClonesLocked set through GetValue. Input 7 tries 15 with true and then 70 with
		/// false, so -49 wins over -158.
		/// </summary>
		public static LocationProperty LO_Burn4(LocationProperty _p)
		{
			if (StoryConstantList.listeLoaded != null && StoryConstantList.GetValue(StoryConstantType.prgClonesLocked).IsSet())
			{
				if (_p == (LocationProperty)0 && LocManager.GetInLoadedList((LocationProperty)(-129), true) != null)
				{
					return (LocationProperty)86;
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)15, true) != null)
				{
					return (LocationProperty)(-49);
				}
				if (_p == (LocationProperty)7 && LocManager.GetInLoadedList((LocationProperty)70, false) != null)
				{
					return (LocationProperty)(-158);
				}
			}
			return _p;
		}
	}
}
