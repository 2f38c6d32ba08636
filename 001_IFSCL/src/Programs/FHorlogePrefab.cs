/*
 * Fills a clock panel's date, year, day name, time-of-day and weather icon from the shared
 * abstract game time and the ambiance manager's current weather. UpdateDate reads these values
 * once per call, so the panel changes only when it is called again.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;
using TMPro;

namespace IFSCL.Programs
{
    public class FHorlogePrefab : FContentPrefab
    {
        public TextMeshProUGUI currentDateTXT;
        public TextMeshProUGUI currentDateYearTXT;
        public TextMeshProUGUI currentTimeUnitTXT;

        public TextMeshProUGUI dayNameTXT;

        public ClockMiniature clockMiniature;

        public UnityEngine.UI.Image weatherIcon;

        public Sprite icon_storm;
        public Sprite icon_rain;
        public Sprite icon_snow;
        public Sprite icon_sun;
        public Sprite icon_cloudy;

        public void UpdateDate()
        {
            currentTimeUnitTXT.text = TimeManagerUtilities.GetTimeUnit_Translation(TimeManager.ABSTRACT_TIME.GetCurrentUnit(), true);
            dayNameTXT.text = TimeManagerUtilities.GetDayName_Translation(TimeManager.ABSTRACT_TIME.dateTime);


            // The day is zero-padded to two digits, so day 5 gives "05/". The month part is a
            // string, so the numeric "000" format has no effect and the letters appear as
            // returned.
            currentDateTXT.text = string.Format("{0:00}/{1:000}", TimeManager.ABSTRACT_TIME.dateTime.Day, TextDiaryFile.GetMonthFirstThreeLetters(TimeManager.ABSTRACT_TIME.dateTime.Month));
            currentDateYearTXT.text = string.Format("{0:0000}", TimeManager.ABSTRACT_TIME.dateTime.Year);


            // A weather value with no case leaves the previous sprite showing. Green and red
            // storms both show the cloudy icon, and a storm without lightning shares the rain
            // icon.
            switch (AmbianceManager.instance.GetCurrentWeather())
            {
                case WeatherType.Clear:
                    weatherIcon.sprite = icon_sun;

                    break;
                case WeatherType.GreenStorm:
                case WeatherType.RedStorm:
                    weatherIcon.sprite = icon_cloudy;
                    break;
                case WeatherType.StormLightning:
                    weatherIcon.sprite = icon_storm;
                    break;
                case WeatherType.StormNoLightning:
                    weatherIcon.sprite = icon_rain;
                    break;
                case WeatherType.Rain:
                    weatherIcon.sprite = icon_rain;
                    break;
                case WeatherType.Snow:
                    weatherIcon.sprite = icon_snow;
                    break;
            }
        }
    }
}
