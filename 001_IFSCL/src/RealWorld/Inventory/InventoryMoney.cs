/*
 * Tracks pocket money as a static counter and keeps a pocket money inventory item in step with it.
 * Add and Remove change pocketM and then push the total into a RewindableState.
 * SetPocketMoneyBackTo writes a value into pocketM and syncs the item without recording a change.
 * On load, the saved amount is restored first. Legacy date stamps are then turned into the state's
 * anchor value and pending change, but only if the state was not already restored from the save.
 */
using UnityEngine;
using IFSCL;
using IFSCL.UI;
using System.Collections.Generic;
using IFSCL.Save;
using System;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld.Inventory
{
    public static class InventoryMoney
    {
        /// <summary>
        /// A three-part legacy stamp whose day of year lies more than this many days after the
        /// reference day is read as belonging to the previous year.
        /// </summary>
        private const int STAMP_MAX_AGE_DAYS = 4;

        public static bool waitForMoney;
        public static int pocketM;
        public const int startGameMoney = 0;

        // Clé unique préfixée pour éviter toute collision avec les clés d'un
        // RewindableManager généré.
        public const string REWIND_UUID = "InventoryMoney.pocketM";

        /// <summary>
        /// Every access calls GetOrRegister with REWIND_UUID, startGameMoney and
        /// SetPocketMoneyBackTo, and gets back the state registered under that key.
        /// </summary>
        private static RewindableState RewindState
        {
            // Aucun champ pour l'état : la propriété le récupère (ou l'enregistre)
            // à chaque accès.
            get => RewindableState.GetOrRegister(
                REWIND_UUID,
                startGameMoney,
                SetPocketMoneyBackTo);
        }

        public static void RAZ()
        {
            pocketM = startGameMoney;
            waitForMoney = false;
            RewindState.ResetToSceneValue();
            time_TillNextPocketM.DESACTIVER();
        }

        public static void OnAbstractDateChanged()
        {
            // Money arrives only while waitForMoney is set and the timer is no longer running. At
            // that point 10 is added with a notification and InitWait is called.
            if (!waitForMoney) return;
            if (!time_TillNextPocketM.IsRUNNING())
            {
                Add(10, true);
                InitWait();
            }
        }

        public static void Add(int money, bool withNotification)
        {
            pocketM += money;
            // The item is added the first time money arrives, so holding any amount means owning
            // the item.
            if(!InventoryManager.IsItemInstancePossessed(Inv.pocketMoney.ToString()))
            {
                InventoryManager.AddItem(Inv.pocketMoney.ToString());
            }
            if (withNotification)
            {
                RealWorldCanvas.instance.DisplayGainMoneyNotifier(money);
            } 
            DoStampChange(pocketM);
        }

        public static void Remove(int money)
        {
            pocketM -= money;
            // pocketM is not clamped and can go negative. At zero or below, the pocket money item
            // is removed.
            if (pocketM <= 0)
            {
                InventoryManager.RemoveAnyItem(InventoryItem.GetByName(Inv.pocketMoney.ToString()));
            }            
            DoStampChange(pocketM);
        }

        /// <summary>
        /// Passed to the rewind state as its setter. It records no stamp and only aligns item
        /// ownership with the amount, checking possession in both directions.
        /// </summary>
        public static void SetPocketMoneyBackTo(int money)
        {
            pocketM = money;
            if (pocketM <= 0)
            {
                if (InventoryManager.IsItemInstancePossessed(Inv.pocketMoney.ToString()))
                {
                    InventoryManager.RemoveAnyItem(InventoryItem.GetByName(Inv.pocketMoney.ToString()));
                }            
            }
            else
            {
                if (!InventoryManager.IsItemInstancePossessed(Inv.pocketMoney.ToString()))
                {
                    InventoryManager.AddItem(Inv.pocketMoney.ToString());
                }
            }
        }

        public static void InitWait()
        {
        }

        public static TimeUnitDateManager time_TillNextPocketM = new TimeUnitDateManager();

        public static void LoadFromGameSave(InventoryData data)
        {
            waitForMoney = data.waitForMoney;
            // pocketM must be set before the legacy import, which uses it as the current value.
            pocketM = data.pocketM;

            // Les stamps persistés par une version antérieure ne sont importés que
            // si l'état n'a pas déjà été restauré depuis la sauvegarde.
            if (!RewindState.RestoredFromSave)
            {
                ImportLegacyMoneyStamps(data.moneyStamps);
            }

            time_TillNextPocketM.LoadFrom_Savegame(data.time_TillNextPocketM);
        }

        private static void ImportLegacyMoneyStamps(List<string> legacyStamps)
        {
            if (TimeManager.ABSTRACT_TIME == null) return;
            DateTime reference = TimeManager.ABSTRACT_TIME.dateTime;

            List<(DateTime date, int quantity)> parsed = new List<(DateTime, int)>();
            if (legacyStamps != null)
            {
                foreach (string raw in legacyStamps)
                {
                    if (TryParseStamp(raw, reference, out DateTime d, out int q))
                    {
                        parsed.Add((d, q));
                    }
                    else
                    {
                        Debug.LogWarning("Unreadable legacy money stamp discarded: " + raw);
                    }
                }
            }

            // Sorting by date lets the scan below stop at the first stamp past the threshold.
            parsed.Sort((a, b) => a.date.CompareTo(b.date));

            // Reconstruit l'état du champ : ancre = dernière valeur remontant à 12h
            // antérieures au temps abstrait (ou valeur courante si rien n'est en
            // attente), changement en attente = première entrée postérieure éventuelle.
            DateTime threshold = reference.AddHours(-12);
            // The anchor stays 0 if every stamp lies after the threshold. Example: stamps 20h, 13h
            // and 2h before the abstract time hold 5, 8 and 12. The first two fall at or before
            // the 12h threshold, so the anchor ends at 8, and the 2h-old stamp gives the pending
            // date.
            int anchor = 0;
            DateTime pendingDate = RewindableState.NO_PENDING_CHANGE;
            foreach ((DateTime d, int qty) in parsed)
            {
                if (d <= threshold)
                {
                    anchor = qty;
                }
                else
                {
                    pendingDate = d;
                    break;
                }
            }

            if (pendingDate == RewindableState.NO_PENDING_CHANGE)
            {
                // With nothing pending, the anchor and current values are both the current
                // pocketM, whatever the older stamps held.
                RewindState.ImportLegacyState(pocketM, pocketM,
                    RewindableState.NO_PENDING_CHANGE);
            }
            else
            {
                RewindState.ImportLegacyState(pocketM, anchor, pendingDate);
            }
        }

        public static List<string> ExportLegacyStamps()
        {
            RewindableState _state = RewindState;
            List<string> forList = new List<string>();
            // The anchor is written with DateTime.MinValue ticks, so reimporting it always lands
            // before the threshold. A pending change follows as its date's ticks and the current
            // value, in the two-part form that TryParseStamp reads.
            forList.Add("" + DateTime.MinValue.Ticks + "_" + _state.AnchorValue);
            if (_state.HasPendingChange)
            {
                forList.Add("" + _state.FirstChangeDate.Ticks + "_" + _state.CurrentValue);
            }
            return forList;
        }

        private static bool TryParseStamp(string stamp, DateTime reference, out DateTime date, out int quantity)
        {
            date = default;
            quantity = 0;
            if (string.IsNullOrEmpty(stamp)) return false;
            string[] parts = stamp.Split('_');
            switch (parts.Length)
            {
                // Two parts are ticks and amount. Ticks outside DateTime's range are rejected
                // before the date is built.
                case 2:
                    if (!long.TryParse(parts[0], out long ticks)) return false;
                    if (ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks) return false;
                    if (!int.TryParse(parts[1], out quantity)) return false;
                    date = new DateTime(ticks);
                    return true;
                // Three parts are day of year, hour and amount, with no year stored. Example: with
                // the reference on day 10, stamp 360_14_50 exceeds 10 + 4, so the previous year is
                // used, giving day 360 of that year at 14:00 with amount 50.
                case 3:
                    if (!int.TryParse(parts[0], out int doy)) return false;
                    if (!int.TryParse(parts[1], out int hour)) return false;
                    if (!int.TryParse(parts[2], out quantity)) return false;
                    if (doy < 1 || doy > 366 || hour < 0 || hour > 23) return false;
                    int year = reference.Year;
                    if (doy > reference.DayOfYear + STAMP_MAX_AGE_DAYS) year--;
                    if (doy > (DateTime.IsLeapYear(year) ? 366 : 365)) return false;
                    date = new DateTime(year, 1, 1).AddDays(doy - 1).AddHours(hour);
                    return true;
                default:
                    return false;
            }
        }

        public static void DoStampChange(int _quantity)
        {
            RewindState.Set(_quantity);
        }
    }
}
