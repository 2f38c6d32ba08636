/*
 * Turns the current custom game options into three percentage estimates: difficulty, variety and
 * randomness. Each estimate is shown as a filled bar and a labelled text. Initialisation must run
 * first, because it stores the static Instance that OnUpdateCustomGameOptions writes every result
 * through. The static score and maximum counters are reset and refilled on each update, partly by
 * the two helper methods. The estimates are only computed when Application.isEditor is true, and
 * the container is hidden on every update.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class CustomGameEstimator : MonoBehaviour
    {
        /// <summary>
        /// Set by Initialisation and read by the static update method, so calling
        /// OnUpdateCustomGameOptions before Initialisation dereferences null.
        /// </summary>
        public static CustomGameEstimator Instance;
        public GameObject estimationContainer;
        public TextMeshProUGUI difficultyTXT;
        public TextMeshProUGUI varietyTXT;
        public TextMeshProUGUI randomnessTXT;

        public Image fillDifficulty;
        public Image fillVariety;
        public Image fillRandomness;


        /// <summary>
        /// Each pair holds the points earned and the most points reachable for one estimate; the
        /// percentage is their ratio.
        /// </summary>
        public static int totalPointsDIFF = 0;
        public static int totalMaxPointsDIFF = 0;

        public static int totalPointsVARI = 0;
        public static int totalMaxPointsVARI = 0;

        public static int totalPointsRANDOMNESS = 0;
        public static int totalMaxPointsRANDOMNESS = 0;

        /// <summary>
        /// Hides the estimate panel at start-up as well as storing the instance.
        /// </summary>
        public void Initialisation()
        {
            Instance = this;
            estimationContainer.SetActive(false);
        }
        /// <summary>
        /// Recomputes all three estimates from LevelableOption values and writes bar fill, bar
        /// colour and text for each.
        /// </summary>
        public static void OnUpdateCustomGameOptions()
        {
            Instance.estimationContainer.SetActive(false);

            if (Application.isEditor)
            {
                string textslider = "";
                // The maximum is the three option maxima plus 19, the largest fixed bonuses the
                // checks below can add: 6, 1, 2, 1, and 3 for each of the last three characters.
                // The yumi, ulrich and william checks test different values of the same option, so
                // each character contributes at most 3.
                totalMaxPointsDIFF = LevelableOption.GetOp(GameOptionName.earthTroubles).maxValue
                    + LevelableOption.GetOp(GameOptionName.dnaFusion).maxValue
                    + LevelableOption.GetOp(GameOptionName.xanaCoreAttacks).maxValue
                    + 6 + 1 + 2 + 1 + 3 + 3 + 3;
                totalPointsDIFF = 0;
                //display difficulty
                totalPointsDIFF += LevelableOption.GetOp(GameOptionName.earthTroubles).currentValue;
                totalPointsDIFF += LevelableOption.GetOp(GameOptionName.dnaFusion).currentValue;
                totalPointsDIFF += LevelableOption.GetOp(GameOptionName.xanaCoreAttacks).currentValue;
                if (LevelableOption.GetOp(GameOptionName.xanaMultipleAttacks).ToBool())
                    totalPointsDIFF += 6;
                // Disabled options add to difficulty here, unlike the multiple-attacks check
                // above.
                if (!LevelableOption.GetOp(GameOptionName.matercodeCarthage).ToBool())
                    totalPointsDIFF += 1;

                if (!LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool())
                    totalPointsDIFF += 2;


                // Only value 3 of the odd option adds a point; every other value adds nothing.
                if (LevelableOption.GetOp(GameOptionName.oddOnStartup).currentValue == 3)
                    totalPointsDIFF += 1;
                // For this character and the two below, value 0 or 2 adds 3, value 3 adds 1, and
                // any other value adds 0.
                if (LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue == 0 || LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue == 2)
                    totalPointsDIFF += 3;
                if (LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue == 3)
                    totalPointsDIFF += 1;
                if (LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue == 0 || LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue == 2)
                    totalPointsDIFF += 3;
                if (LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue == 3)
                    totalPointsDIFF += 1;
                if (LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue == 0 || LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue == 2)
                    totalPointsDIFF += 3;
                if (LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue == 3)
                    totalPointsDIFF += 1;

                float RatioValue = 100;
                // The float cast avoids integer division. For example, 19 points of 38 gives 0.5 ×
                // 100 = 50, floored to 50. That is a 0.5 fill and the "NORMAL" band. Flooring
                // means 99.9 shows as 99.
                float estimatedDifficulty = Mathf.Floor((totalPointsDIFF / (float)totalMaxPointsDIFF) * RatioValue);
                Instance.fillDifficulty.fillAmount = estimatedDifficulty / RatioValue;
                // The bar colour moves from grey at an empty fill to white at a full one.
                Instance.fillDifficulty.color = Color.Lerp(Color.grey, Color.white, Instance.fillDifficulty.fillAmount);

                // The bands are 20 points wide. 100 falls into the last band because its upper
                // bound is 999.
                if (estimatedDifficulty >= 000 && estimatedDifficulty < 20)
                    textslider = "VERY EASY";
                else if (estimatedDifficulty >= 20 && estimatedDifficulty < 40)
                    textslider = "EASY";
                else if (estimatedDifficulty >= 40 && estimatedDifficulty < 60)
                    textslider = "NORMAL";
                else if (estimatedDifficulty >= 60 && estimatedDifficulty < 80)
                    textslider = "HARD";
                else if (estimatedDifficulty >= 80 && estimatedDifficulty < 999)
                    textslider = "VERY HARD";

                Instance.difficultyTXT.text = $"{MSG.GetWord("estimatedDifficulty")}: {estimatedDifficulty}%" + " ( " + textslider + " )";
                //display variety
                totalMaxPointsVARI = 0;
                totalPointsVARI = 0;
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaHumanXanatif).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaSwarmXanatif).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaObjectXanatif).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaMeteor).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaNuclearOverload).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaElectricSphere).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaWeatherDisaster).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaBeastXanatif).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaDeadlyInterface).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaZombification).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaPoltergeist).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaMonsterMat).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaSuicideAutobus).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaRailwayAccident).currentValue);
                // xanaCoreAttacks also feeds the difficulty score above, by its full value there
                // rather than as a single point.
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaCoreAttacks).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaGarageAttacks).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaAnthozoaUse).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaScyphozoaDrainSkid).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.xanaGuardianUse).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.oddOnStartup).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue);
                AddVariPoint_IfOn(LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue);

                float estimatedVariety = Mathf.Floor((totalPointsVARI / (float)totalMaxPointsVARI) * RatioValue);
                Instance.fillVariety.fillAmount = estimatedVariety / RatioValue;
                Instance.fillVariety.color = Color.Lerp(Color.grey, Color.white, Instance.fillVariety.fillAmount);

                if (estimatedVariety >= 000 && estimatedVariety < 20)
                    textslider = "VERY LOW";
                else if (estimatedVariety >= 20 && estimatedVariety < 40)
                    textslider = "LOW";
                else if (estimatedVariety >= 40 && estimatedVariety < 60)
                    textslider = "NORMAL";
                else if (estimatedVariety >= 60 && estimatedVariety < 80)
                    textslider = "HIGH";
                else if (estimatedVariety >= 80 && estimatedVariety < 999)
                    textslider = "VERY HIGH";

                Instance.varietyTXT.text = $"{MSG.GetWord("gameVariety")}: {estimatedVariety}%" + " ( " + textslider + " )";
                //display randomness
                totalMaxPointsRANDOMNESS = 0;
                totalPointsRANDOMNESS = 0;
                Add_RANDOMNESSPoint_IfMaxValue(LevelableOption.GetOp(GameOptionName.yumiOnStartup));
                Add_RANDOMNESSPoint_IfMaxValue(LevelableOption.GetOp(GameOptionName.ulrichOnStartup));
                Add_RANDOMNESSPoint_IfMaxValue(LevelableOption.GetOp(GameOptionName.oddOnStartup));
                Add_RANDOMNESSPoint_IfMaxValue(LevelableOption.GetOp(GameOptionName.williamOnStartup));
                float estimatedRandomness = Mathf.Floor((totalPointsRANDOMNESS / (float)totalMaxPointsRANDOMNESS) * RatioValue);
                Instance.fillRandomness.fillAmount = estimatedRandomness / RatioValue;
                Instance.fillRandomness.color = Color.Lerp(Color.grey, Color.white, Instance.fillRandomness.fillAmount);

                // This preset is always replaced, because the floored ratio of four points lies
                // between 0 and 100 and every band is covered.
                textslider = "LOW";
                if (estimatedRandomness >= 000 && estimatedRandomness < 20)
                    textslider = "VERY LOW";
                else if (estimatedRandomness >= 20 && estimatedRandomness < 40)
                    textslider = "LOW";
                else if (estimatedRandomness >= 40 && estimatedRandomness < 60)
                    textslider = "NORMAL";
                else if (estimatedRandomness >= 60 && estimatedRandomness < 80)
                    textslider = "HIGH";
                else if (estimatedRandomness >= 80 && estimatedRandomness < 999)
                    textslider = "VERY HIGH";

                // Unlike the other two labels, this one is a fixed string and is not looked up
                // through MSG.
                Instance.randomnessTXT.text = $"{"RANDOMNESS"}: {estimatedRandomness}%" + " ( " + textslider + " )";
            }

        }
        /// <summary>
        /// Every call raises the maximum by variValue, but raises the score only for a non-zero
        /// value. This keeps the variety ratio between 0 and 1. The caller must reset both counters
        /// before a pass, or totals from earlier updates accumulate.
        /// </summary>
        public static void AddVariPoint_IfOn(int _valueCheck, int variValue = 1)
        {
            if (_valueCheck != 0)
                totalPointsVARI += variValue;

            totalMaxPointsVARI += variValue;
        }
        /// <summary>
        /// Counts one reachable point per option, and one earned point when the option's current
        /// value equals its maximum value. The counters are not reset here, so the caller clears
        /// them before the four calls.
        /// </summary>
        public static void Add_RANDOMNESSPoint_IfMaxValue(LevelableOption _option)
        {
            if (_option.currentValue == _option.maxValue)
                totalPointsRANDOMNESS += 1;

            totalMaxPointsRANDOMNESS += 1;
        }
        public CustomGameEstimator()
        {
        }
    }
}
