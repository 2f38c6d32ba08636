/*
 * A pause-menu panel with no logic of its own. Every parameterless method, including Unity's Awake
 * and Start, forwards to exactly one method on the LayoutOverviewHelper held in overviewHelper.
 * Every bool override of PauseDisplay switches this GameObject on or off and, only when onOff is
 * true, then makes one helper call. Display(true) activates the panel and then calls OnInit, while
 * Display(false) only deactivates it. Many public methods reach the same helper method, so
 * changing one of them leaves its twins unchanged.
 */
using IFSCL;
using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// Overrides the bool-taking members of PauseDisplay, and none of these overrides calls the
    /// base implementation, so whatever the base does in them is replaced here.
    /// </summary>
    public class ShuffleOptionsDisplay : PauseDisplay
    {
        /// <summary>
        /// Component's references
        /// </summary>
        public LayoutOverviewHelper overviewHelper;

        public void __BB_OBFUSCATOR_79()
        {
            overviewHelper.__BB_OBFUSCATOR_20();
        }

        public void __BB_OBFUSCATOR_98()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public void __BB_OBFUSCATOR_59()
        {
            overviewHelper.OnStart();
        }

        public void __BB_OBFUSCATOR_70()
        {
            overviewHelper.__BB_OBFUSCATOR_5();
        }

        public void __BB_OBFUSCATOR_92()
        {
            overviewHelper.__BB_OBFUSCATOR_13();
        }

        public override void __BB_OBFUSCATOR_78(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_26();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_1()
        {
            overviewHelper.__BB_OBFUSCATOR_32();
        }

        public override void __BB_OBFUSCATOR_60(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_26();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_87()
        {
            overviewHelper.__BB_OBFUSCATOR_7();
        }

        public override void __BB_OBFUSCATOR_110(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_26();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_53()
        {
            overviewHelper.__BB_OBFUSCATOR_19();
        }

        public void __BB_OBFUSCATOR_49()
        {
            overviewHelper.__BB_OBFUSCATOR_1();
        }

        public void __BB_OBFUSCATOR_102()
        {
            overviewHelper.__BB_OBFUSCATOR_29();
        }

        public void __BB_OBFUSCATOR_74()
        {
            overviewHelper.__BB_OBFUSCATOR_20();
        }

        public override void __BB_OBFUSCATOR_14(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public override void __BB_OBFUSCATOR_39(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public override void __BB_OBFUSCATOR_56(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_26();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_68()
        {
            overviewHelper.__BB_OBFUSCATOR_13();
        }

        public void __BB_OBFUSCATOR_88()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        public override void __BB_OBFUSCATOR_111(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_17()
        {
            overviewHelper.__BB_OBFUSCATOR_19();
        }

        public void __BB_OBFUSCATOR_5()
        {
            overviewHelper.__BB_OBFUSCATOR_1();
        }

        /// <summary>
        /// Unity calls Awake once, when the GameObject first becomes active. If the panel starts
        /// inactive, the first SetActive(true) in Display or any override therefore runs OnAwake
        /// inside that call, before the override's own helper call.
        /// </summary>
        public void Awake()
        {
            overviewHelper.OnAwake();
        }

        public void __BB_OBFUSCATOR_27()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        public void __BB_OBFUSCATOR_32()
        {
            overviewHelper.OnStart();
        }

        public override void __BB_OBFUSCATOR_30(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_25()
        {
            overviewHelper.OnAwake();
        }

        public void __BB_OBFUSCATOR_15()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public void __BB_OBFUSCATOR_73()
        {
            overviewHelper.__BB_OBFUSCATOR_21();
        }

        public override void __BB_OBFUSCATOR_16(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_10();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public override void __BB_OBFUSCATOR_58(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public override void __BB_OBFUSCATOR_12(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_99()
        {
            overviewHelper.__BB_OBFUSCATOR_5();
        }

        public void __BB_OBFUSCATOR_63()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public void __BB_OBFUSCATOR_62()
        {
            overviewHelper.__BB_OBFUSCATOR_13();
        }

        public void __BB_OBFUSCATOR_96()
        {
            overviewHelper.__BB_OBFUSCATOR_22();
        }

        public void __BB_OBFUSCATOR_76()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public override void __BB_OBFUSCATOR_85(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_45()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public override void __BB_OBFUSCATOR_24(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_10();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public override void __BB_OBFUSCATOR_108(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_10();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_40()
        {
            overviewHelper.__BB_OBFUSCATOR_5();
        }

        public void __BB_OBFUSCATOR_52()
        {
            overviewHelper.__BB_OBFUSCATOR_15();
        }

        public void __BB_OBFUSCATOR_19()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public void __BB_OBFUSCATOR_26()
        {
            overviewHelper.__BB_OBFUSCATOR_1();
        }

        public override void __BB_OBFUSCATOR_46(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_13()
        {
            overviewHelper.__BB_OBFUSCATOR_15();
        }

        public void __BB_OBFUSCATOR_71()
        {
            overviewHelper.OnStart();
        }

        public override void __BB_OBFUSCATOR_10(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_2()
        {
            overviewHelper.__BB_OBFUSCATOR_12();
        }

        public void __BB_OBFUSCATOR_55()
        {
            overviewHelper.OnStart();
        }

        public void __BB_OBFUSCATOR_37()
        {
            overviewHelper.__BB_OBFUSCATOR_1();
        }

        public override void __BB_OBFUSCATOR_67(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_50()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        public void __BB_OBFUSCATOR_69()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public override void __BB_OBFUSCATOR_81(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_103()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        public void __BB_OBFUSCATOR_33()
        {
            overviewHelper.__BB_OBFUSCATOR_21();
        }

        public void __BB_OBFUSCATOR_36()
        {
            overviewHelper.__BB_OBFUSCATOR_12();
        }

        public void __BB_OBFUSCATOR_64()
        {
            overviewHelper.__BB_OBFUSCATOR_5();
        }

        public void __BB_OBFUSCATOR_51()
        {
            overviewHelper.__BB_OBFUSCATOR_15();
        }

        public void __BB_OBFUSCATOR_104()
        {
            overviewHelper.__BB_OBFUSCATOR_21();
        }

        public void __BB_OBFUSCATOR_106()
        {
            overviewHelper.__BB_OBFUSCATOR_13();
        }

        public override void __BB_OBFUSCATOR_77(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public override void __BB_OBFUSCATOR_44(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_38()
        {
            overviewHelper.__BB_OBFUSCATOR_32();
        }

        public void __BB_OBFUSCATOR_80()
        {
            overviewHelper.__BB_OBFUSCATOR_1();
        }

        public override void __BB_OBFUSCATOR_34(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_8()
        {
            overviewHelper.__BB_OBFUSCATOR_20();
        }

        public void __BB_OBFUSCATOR_29()
        {
            overviewHelper.OnStart();
        }

        public void __BB_OBFUSCATOR_90()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public void __BB_OBFUSCATOR_94()
        {
            overviewHelper.__BB_OBFUSCATOR_7();
        }

        public void __BB_OBFUSCATOR_20()
        {
            overviewHelper.__BB_OBFUSCATOR_25();
        }

        public void __BB_OBFUSCATOR_65()
        {
            overviewHelper.__BB_OBFUSCATOR_22();
        }

        public override void __BB_OBFUSCATOR_0(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_97()
        {
            overviewHelper.__BB_OBFUSCATOR_25();
        }

        public void __BB_OBFUSCATOR_66()
        {
            overviewHelper.__BB_OBFUSCATOR_1();
        }

        public void __BB_OBFUSCATOR_101()
        {
            overviewHelper.__BB_OBFUSCATOR_21();
        }

        public void __BB_OBFUSCATOR_3()
        {
            overviewHelper.OnStart();
        }

        /// <summary>
        /// Reverses Display's visibility: true deactivates and then runs OnInit on the inactive
        /// panel, and false activates it without OnInit.
        /// </summary>
        public override void __BB_OBFUSCATOR_107(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_11()
        {
            overviewHelper.__BB_OBFUSCATOR_33();
        }

        public void __BB_OBFUSCATOR_83()
        {
            overviewHelper.__BB_OBFUSCATOR_5();
        }

        public override void __BB_OBFUSCATOR_4(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_82()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public void __BB_OBFUSCATOR_86()
        {
            overviewHelper.__BB_OBFUSCATOR_25();
        }

        public void __BB_OBFUSCATOR_23()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public void __BB_OBFUSCATOR_72()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public override void __BB_OBFUSCATOR_47(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_10();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Unity runs Start once, before the first frame update after the component becomes active.
        /// On a panel first shown through Display, OnInit therefore runs before this OnStart.
        /// </summary>
        public void Start()
        {
            overviewHelper.OnStart();
        }

        public void __BB_OBFUSCATOR_109()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        /// <summary>
        /// Activation precedes OnInit, so OnInit always runs with the panel active. On first
        /// activation, Unity's Awake, and with it OnAwake, runs inside SetActive ahead of OnInit.
        /// Hiding makes no helper call.
        /// </summary>
        public override void Display(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public override void __BB_OBFUSCATOR_41(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_10();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_43()
        {
            overviewHelper.__BB_OBFUSCATOR_15();
        }

        public void __BB_OBFUSCATOR_100()
        {
            overviewHelper.__BB_OBFUSCATOR_15();
        }

        public void __BB_OBFUSCATOR_91()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        public void __BB_OBFUSCATOR_7()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public void __BB_OBFUSCATOR_48()
        {
            overviewHelper.__BB_OBFUSCATOR_7();
        }

        public override void __BB_OBFUSCATOR_95(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public override void __BB_OBFUSCATOR_84(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.OnInit();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_93()
        {
            overviewHelper.__BB_OBFUSCATOR_24();
        }

        public override void __BB_OBFUSCATOR_75(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(false);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_89()
        {
            overviewHelper.__BB_OBFUSCATOR_13();
        }

        public void __BB_OBFUSCATOR_31()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public void __BB_OBFUSCATOR_61()
        {
            overviewHelper.__BB_OBFUSCATOR_13();
        }

        public void __BB_OBFUSCATOR_21()
        {
            overviewHelper.__BB_OBFUSCATOR_12();
        }

        public void __BB_OBFUSCATOR_54()
        {
            overviewHelper.__BB_OBFUSCATOR_28();
        }

        public void __BB_OBFUSCATOR_9()
        {
            overviewHelper.__BB_OBFUSCATOR_25();
        }

        public override void __BB_OBFUSCATOR_6(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_3();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void __BB_OBFUSCATOR_35()
        {
            overviewHelper.__BB_OBFUSCATOR_29();
        }

        public void __BB_OBFUSCATOR_105()
        {
            overviewHelper.OnAwake();
        }

        public override void __BB_OBFUSCATOR_18(bool onOff)
        {
            if (onOff)
            {
                gameObject.SetActive(true);
                overviewHelper.__BB_OBFUSCATOR_14();
            }
            else
            {
                gameObject.SetActive(true);
            }
        }

        public void __BB_OBFUSCATOR_22()
        {
            overviewHelper.__BB_OBFUSCATOR_25();
        }

        public void __BB_OBFUSCATOR_42()
        {
            overviewHelper.__BB_OBFUSCATOR_5();
        }

        public void __BB_OBFUSCATOR_57()
        {
            overviewHelper.__BB_OBFUSCATOR_31();
        }

        public void __BB_OBFUSCATOR_28()
        {
            overviewHelper.__BB_OBFUSCATOR_12();
        }
    }
}
