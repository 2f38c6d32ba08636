/*
 * Holds the dam lab door's lock flag and numeric code in static fields, so they outlive any one
 * instance. Initialiser draws a code and stores it under a save key. TryUnlock checks input
 * against that code and, on a match, clears the lock and plays the unlock sound at both the
 * corridor and the lab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.RealWorld;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IFSCL.RealWorld
{
    public class DamCorridorLocManager : LocManager
    {
        public static DamCorridorLocManager instance;
        public static string doorlockingPassword = "0123";
        public FactoryDoorController portes;
        public static bool doorLabLocked;
        public AudioSource doorAudioSource;

        public void LoadSave()
        {
        }

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        public static void SetLockingPassword(string a = "")
        {
            doorlockingPassword = a;
            StringValue.GetAndSet("carthageSecurityDoor_Code", doorlockingPassword);
        }

        public static void Initialiser()
        {
            // Int Range excludes its upper bound, so codes run 1000 to 9998 and always have four
            // digits.
            SetLockingPassword(UnityEngine.Random.Range(1000, 9999).ToString());
        }

        public bool TryUnlock(string _password)
        {
            // Exact ordinal string match, so leading zeros or spaces make the code fail.
            if (_password == doorlockingPassword)
            {
                DoUnlockLabDoor();
                return true;
            }
            return false;
        }

        public void DoUnlockLabDoor()
        {
            DebugLogList.LogElevator("DoUnLock Dam LabDoor");
            // An unlock while already open returns here, so the sounds play only on a real
            // locked-to-open change.
            if (!doorLabLocked)
            {
                return;
            }

            doorLabLocked = false;
            doorAudioSource.PlayOneShot(BanqueSonore.instance.data.elevator2D_unlock);
            DamLabLocManager.instance.doorAudioSource.PlayOneShot(BanqueSonore.instance.data.elevator2D_unlock);
        }

        public static void Raz_FromRestart()
        {
            doorLabLocked = false;
        }
    }
}
