/*
 * Generates and stores a random weather forecast for one 365-day year: three draws per day
 * (morning, afternoon, night), each weighted by month. GenerateDailies appends to the shared
 * static weatherPlans list, so RAZ_FromRestart must clear it before a new generation, or days
 * would be duplicated. GetWeatherStatsPerMonth and PrintWeatherPlans only read that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// Weather for one day of the year, with one value per part of the day.
    /// </summary>
    public class WeatherPlan
    {
        public int DayOfYear;
        public WeatherType Morning;
        public WeatherType Afternoon;
        public WeatherType Night;

        public WeatherPlan(int _DayOfYear, WeatherType _Morning, WeatherType _Afternoon, WeatherType _Night)
        {
            DayOfYear = _DayOfYear;
            Morning = _Morning;
            Afternoon = _Afternoon;
            Night = _Night;
        }
    }


    public class WeatherAgenda
    {
        public static List<WeatherPlan> weatherPlans = new List<WeatherPlan>();

        public static void GenerateDailies()
        {
            // The generator is unseeded, so each generation gives a different year.
            System.Random rng = new System.Random();

            // Covers days 1 to 365 only; no plan is made for day 366.
            for (int day = 1; day <= 365; day++)
            {
                int month = GetMonthFromDayOfYear(day);
                WeatherType morning = GetRandomWeatherForMonth(month, rng);
                WeatherType afternoon = GetRandomWeatherForMonth(month, rng);
                WeatherType night = GetRandomWeatherForMonth(month, rng);

                weatherPlans.Add(new WeatherPlan(day, morning, afternoon, night));
            }
        }

        /// <summary>
        /// Counts weather occurrences per month (1–12) across all stored plans. Each day adds three
        /// counts, so one fully generated January totals 93.
        /// </summary>
        public static Dictionary<int, Dictionary<WeatherType, int>> GetWeatherStatsPerMonth()
        {
            Dictionary<int, Dictionary<WeatherType, int>> stats = new Dictionary<int, Dictionary<WeatherType, int>>();

            foreach (var plan in weatherPlans)
            {
                int month = GetMonthFromDayOfYear(plan.DayOfYear);
                void AddWeather(WeatherType wt)
                {
                    if (!stats[month].ContainsKey(wt))
                        stats[month][wt] = 0;
                    stats[month][wt]++;
                }

                // The month's inner dictionary must exist before AddWeather runs, because
                // AddWeather indexes stats[month] directly and would throw otherwise.
                if (!stats.ContainsKey(month))
                    stats[month] = new Dictionary<WeatherType, int>();

                AddWeather(plan.Morning);
                AddWeather(plan.Afternoon);
                AddWeather(plan.Night);
            }

            return stats;
        }

        public static void RAZ_FromRestart()
        {
            weatherPlans.Clear();
        }

        public static void LoadFromGameSave()
        {
        }

        /// <summary>
        /// Maps a day of the year to its month on a non-leap calendar by adding month lengths until
        /// the running total reaches the day. For example, day 60 gives totals 31, then 59, then
        /// 90, which reaches 60, so the month is 3. Days past 365 fall through to 12.
        /// </summary>
        static int GetMonthFromDayOfYear(int day)
        {
            int[] daysInMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int dayCounter = 0;
            for (int i = 0; i < 12; i++)
            {
                dayCounter += daysInMonth[i];
                if (day <= dayCounter)
                    return i + 1; // Mois de 1 à 12
            }
            return 12;
        }

        /// <summary>
        /// Weighted draw: picks a number in [0, total) and returns the first entry, in enumeration
        /// order, whose running total exceeds it. Zero-weight entries never win because they leave
        /// the running total unchanged. Clear is returned only when nothing matched, which happens
        /// only if the total is 0.
        /// </summary>
        static WeatherType GetRandomWeatherForMonth(int month, System.Random rng)
        {
            Dictionary<WeatherType, int> weightedWeathers = GetWeatherWeightsForMonth(month);

            int totalWeight = 0;
            foreach (int weight in weightedWeathers.Values)
                totalWeight += weight;

            int pick = rng.Next(totalWeight);
            int cumulative = 0;

            foreach (var kvp in weightedWeathers)
            {
                cumulative += kvp.Value;
                if (pick < cumulative)
                    return kvp.Key;
            }

            return WeatherType.Clear;
        }

        /// <summary>
        /// Starts from a base table summing to 90 and overrides some entries per month. For
        /// example, January sets Clear 30, Snow 20, SnowStorm 5 and Mist 10, for a total of 100
        /// with Rain still at 20. Snow and SnowStorm stay at 0 from March to November.
        /// </summary>
        static Dictionary<WeatherType, int> GetWeatherWeightsForMonth(int month)
        {
            Dictionary<WeatherType, int> weights = new Dictionary<WeatherType, int>
            {
                { WeatherType.Clear, 50 },
                { WeatherType.Rain, 20 },
                { WeatherType.Snow, 0 },
                { WeatherType.StormLightning, 5 },
                { WeatherType.StormNoLightning, 5 },
                { WeatherType.Mist, 5 },
                { WeatherType.SnowStorm, 0 },
                { WeatherType.WindBeforeStorm, 5 }
            };

            switch (month)
            {
                case 1:
                case 2:
                    weights[WeatherType.Snow] = 20;
                    weights[WeatherType.SnowStorm] = 5;
                    weights[WeatherType.Clear] = 30;
                    weights[WeatherType.Mist] = 10;
                    break;
                case 3:
                case 4:
                    weights[WeatherType.Rain] = 25;
                    weights[WeatherType.Mist] = 10;
                    break;
                case 5:
                    weights[WeatherType.Rain] = 30;
                    weights[WeatherType.StormLightning] = 10;
                    weights[WeatherType.WindBeforeStorm] = 10;
                    break;
                case 6:
                case 7:
                case 8:
                    weights[WeatherType.Clear] = 60;
                    weights[WeatherType.StormLightning] = 10;
                    weights[WeatherType.Rain] = 15;
                    break;
                case 9:
                    weights[WeatherType.Rain] = 25;
                    weights[WeatherType.StormNoLightning] = 10;
                    break;
                case 10:
                case 11:
                    weights[WeatherType.Rain] = 35;
                    weights[WeatherType.StormNoLightning] = 10;
                    weights[WeatherType.Mist] = 10;
                    break;
                case 12:
                    weights[WeatherType.Snow] = 10;
                    weights[WeatherType.SnowStorm] = 5;
                    weights[WeatherType.Mist] = 10;
                    break;
            }

            return weights;
        }

        /// <summary>
        /// Logs one line per stored day, with its three weather values.
        /// </summary>
        public static void PrintWeatherPlans()
        {
            foreach (var plan in weatherPlans)
            {
                Debug.Log($"Jour {plan.DayOfYear} : Matin = {plan.Morning}, Après-midi = {plan.Afternoon}, Nuit = {plan.Night}");
            }
        }
    }
}
