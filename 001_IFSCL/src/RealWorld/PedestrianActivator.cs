/*
 * Limits how many spawned pedestrians are active in a PedestrianSystem, based on the current sky
 * and weather. Each instance registers itself in the static liste on Awake, and
 * OnSkyOrWeatherChange walks that list so each one recomputes its count. The count is picked by a
 * fixed priority order and applied by switching spawned objects on or off by index.
 */
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using DG.Tweening;
using IFSCL;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld {
public class PedestrianActivator : MonoBehaviour
{
    /// <summary>
    /// Static, so entries persist until RAZ_OnRestart clears the list; destroyed instances remain
    /// as null entries.
    /// </summary>
    public static List<PedestrianActivator> liste = new List<PedestrianActivator>();
    public PedestrianSystem psystem;
    public int quantityNight = 2;
    public int quantityLightWeather = 2;
    /// <summary>
    /// quantityDawn and quantityStrongWeather default to 0, so unless set in the inspector those
    /// conditions hide every pedestrian.
    /// </summary>
    public int quantityDawn;
    public int quantityDusk = 4;
    public int quantityRegular = 4;
    public int quantityStrongWeather;
    public PedestrianSystem.PedestrianSet pedestrianSet;

    public void Awake()
    {
        if (!liste.Contains(this))
        {
            liste.Add(this);
        }
    }

    public static void RAZ_OnRestart()
    {
        liste.Clear();
    }

    public static void OnSkyOrWeatherChange()
    {
        // List.Remove drops only the first null entry; the Where filter skips any others,
        // including destroyed Unity objects that compare equal to null.
        liste.Remove(null);
        foreach (var element in liste.Where(pA => pA != null))
        {
            element.SetQuantityAuto();
        }
    }

    /// <summary>
    /// Priority runs dawn, strong storms, night, rain or snow, dusk, then regular. For example,
    /// night with rain uses quantityNight (2 by default), and dawn during a storm uses
    /// quantityDawn.
    /// </summary>
    public void SetQuantityAuto()
    {
        if (!psystem.gameObject.activeSelf) { return; }

        if (AmbianceManager.currentSky == SkyType.Dawn)
        {
            SetupQuantity(quantityDawn);
            return;
        }

        switch (AmbianceManager.currentWeather)
        {
            case WeatherType.StormLightning:
            case WeatherType.GreenStorm:
            case WeatherType.RedStorm:
            case WeatherType.StormNoLightning:
            case WeatherType.SnowStorm:
                SetupQuantity(quantityStrongWeather);
                return;
        }

        if (AmbianceManager.currentSky == SkyType.Night)
        {
            SetupQuantity(quantityNight);
            return;
        }

        switch (AmbianceManager.currentWeather)
        {
            case WeatherType.Rain:
            case WeatherType.Snow:
                SetupQuantity(quantityLightWeather);
                return;
        }
        
        if (AmbianceManager.currentSky == SkyType.Dusk)
        {
            SetupQuantity(quantityDusk);
            return;
        }
        
        SetupQuantity(quantityRegular);
    }

    void SetupQuantity(int maxQuantity)
    {
        if (psystem.gameObject.activeSelf)
        {
            List<PedestrianObject> all = psystem.GetSpawnedObjects();
            for (int i = 0; i < all.Count; i++)
            {
                // The first maxQuantity objects in spawn order stay active: with 6 spawned and a
                // limit of 4, indices 0 to 3 are shown and 4 and 5 hidden; a limit of 0 hides all.
                all[i].gameObject.SetActive(i < maxQuantity);
            }
        }
    }

    public void UpdateFromWeather()
    {
        
    }

    public void DoStart()
    {
        // The pedestrian set is assigned before the system starts, and the quantity is applied
        // afterwards so it acts on the spawned objects.
        psystem.pedestrianSet = pedestrianSet;
        psystem.DoStart();
        SetQuantityAuto();
    }

    public void DoKill()
    {
        psystem.DoKill();
    }
}
}
