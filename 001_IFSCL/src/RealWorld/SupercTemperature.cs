/*
 * Simulates the supercomputer temperature with a coroutine that moves currentTemp one degree per
 * tick, down toward minTempC while cooling is on and up toward maxTempC while it is off. After
 * each step it refreshes the PrgScStatus program on the SC OS. SetWorkingCooldown changes
 * direction and restarts the coroutine. RAZ_FromRestart stops it through the static instance set
 * in Awake.
 */
using System.Collections;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.RealWorld
{
    public class SupercTemperature : MonoBehaviour
    {
        /// <summary>
        /// RAZ_FromRestart reaches the running coroutine through this.
        /// </summary>
        public static SupercTemperature instance;
        public int temperature;
        [SerializeField] bool workingCooldown = false;
        public const int minTempC = -60;
        public const int maxTempC = 90;
        public int currentTemp = minTempC;
        /// <summary>
        /// Seconds between steps: 1 while cooling, 3 while heating, so heating from -60 to 90 takes
        /// 150 steps, about 450 seconds.
        /// </summary>
        public float delay = 1.0f;
        public bool needUpdate = false;
        private Coroutine TempManagementCC;

        public void Awake()
        {
            instance = this;
            if (workingCooldown) Debug.LogError("superc cooldown should never start at TRUE"); //при старте подразумевается, что в этот момент должно работать отопление
            this.temperature = minTempC; //при старте -60 градусов по догмату
        }

        public bool GetWorkingCooldown() => workingCooldown;

        /// <summary>
        /// Returns false and does nothing when the state is unchanged; otherwise stores it, sets
        /// needUpdate again and replaces any running coroutine so only one steps the temperature.
        /// </summary>
        public bool SetWorkingCooldown(bool onOff)
        {
            if (this.workingCooldown == onOff)//если и так работает(ает)
                return false;
            bool verePos = false;
            if (onOff) verePos = true; else verePos = true;

            if (verePos)
            {
                this.workingCooldown = onOff;
                needUpdate = true;
                if (TempManagementCC != null)
                    StopCoroutine(TempManagementCC);

                TempManagementCC = StartCoroutine(TempManagement());
            }
            return verePos;
        }

        IEnumerator TempManagement()
        {
            while (needUpdate)
            {
                if (this.workingCooldown)//если работает кулинг то выключаем
                {
                    if (currentTemp > minTempC)
                    {
                        currentTemp--;
                        delay = 1f;
                    }
                    else
                        needUpdate = false;
                }
                else//Иначе - если отопление выключено, и надо бы его включить
                {
                    if (currentTemp < maxTempC)
                    {
                        currentTemp++;
                        delay = 3.0f;
                    }
                    else
                        needUpdate = false;
                }


                // Looked up after the step, so the status display shows the new value.
                PrgScStatus prgs = ProgramsF.GetAByOS<PrgScStatus>(OSTarget.SC);

                prgs.OnTemperatureUpdate();//обновляем плашку на линуксе

                if (currentTemp == maxTempC)
                    if (TempManagementCC != null)
                        StopCoroutine(TempManagementCC);

                yield return new WaitForSeconds(delay);
            }
        }

        /// <summary>
        /// Only stops the loop; currentTemp and needUpdate keep their values.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            if (instance && instance.TempManagementCC != null)
                instance.StopCoroutine(instance.TempManagementCC);
        }
    }
}
