/*
 * Turns city traffic elements on or off and keeps their timeline and sound in step. Each instance
 * registers in the static liste, and a story flag for removed traffic disables them. OnEnable
 * starts the timeline at a random preset time and fades the audio in once loading, fades and pause
 * are over. Weather changes show or hide child cover objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace IFSCL.RealWorld {
[RequireComponent(typeof(AudioSource))]
public class TrafficActivator : MonoBehaviour
{
    public static List<TrafficActivator> liste = new List<TrafficActivator>();
    public PlayableDirector playableDirector;
    public AudioSource audioSource;
    
    public float[] startTimes = new float[1];
    
    public void Awake()
    {
        if (!liste.Contains(this))
        {
            liste.Add(this);
        }
    }

    public static void UpdateAll()
    {
        foreach (var element in liste.Where(x => x != null))
        {
            // Each registered element is shown or hidden from the cityTrafficRemoved flag; hidden
            // ones fade their audio out through OnDisable.
            element.gameObject.SetActive(!StoryConstantREF.GetByEnum(StoryConstantType.cityTrafficRemoved).IsOn());
        }
    }

    public static void RAZ_OnRestart()
    {
        liste.Clear();
    }

    public void Start()
    {
        if (StoryConstantREF.GetByEnum(StoryConstantType.cityTrafficRemoved).IsOn() && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }

        if (AmbianceManager.instance != null)
        {
            // Covers are set for the current weather at start, not only on later weather changes.
            OnSetAmbiance(AmbianceManager.instance.GetCurrentWeather());
        }
    }

    Coroutine StartWhenReadyCC;

    public void OnEnable()
    {
        // Random.Range with ints excludes its upper bound, so any entry can be picked: with
        // startTimes {0, 12.5} the timeline starts at 0 or 12.5 seconds, and an empty array starts
        // it at 0.
        playableDirector.time = startTimes.Length > 0 ? startTimes[UnityEngine.Random.Range(0, startTimes.Length)] : 0;
        AssetsLoadWaiter.WaitLoadsAnd(() =>
        {
            // The callback can run later, so the coroutine starts only if the object is still
            // active and enabled by then.
            if (isActiveAndEnabled)
            {
                StartWhenReadyCC = StartCoroutine(dck());
            }
        });
    }

    IEnumerator dck()
    {
        // Polls each fixed update while the screen fades or the game is paused, then kills any
        // earlier tween on the source and fades volume from 0 to 1 over 2 seconds.
        while (UI.FadeManager.IsFadingScreen() || VarG.modePause)
        {
            yield return new WaitForFixedUpdate();
        }
        audioSource.volume = 0;
        audioSource.DOKill();
        audioSource.DOFade(1, 2);
    }

    public void OnDisable()
    {
        // Stops a pending wait so the audio is not faded in after disabling, then fades it to 0
        // over 2 seconds.
        if (StartWhenReadyCC != null)
        {
            StopCoroutine(StartWhenReadyCC);
        }
        audioSource.DOKill();
        audioSource.DOFade(0, 2);
    }

    public static void OnSkyOrWeatherChange(WeatherType weatherType)
    {
        liste.Remove(null);
        foreach (var element in liste.Where(pA => pA != null))
        {
            element.OnSetAmbiance(weatherType);
        }
    }

    public void OnSetAmbiance(WeatherType weatherType)
    {
        // Includes inactive children and matches "cover" case-insensitively;
        // GetComponentsInChildren also returns this object's own transform.
        Transform[] covers = GetComponentsInChildren<Transform>(true).Where(x => x.gameObject.name.ToLower().Contains("cover")).ToArray();
        foreach (Transform cover in covers)
        {
            // Clear, snow, mist and the coloured or snow storms hide covers; rain and both
            // thunderstorms show them; any other weather leaves them unchanged.
            switch (weatherType)
            {
                case WeatherType.Clear:
                case WeatherType.Snow:
                case WeatherType.GreenStorm:
                case WeatherType.RedStorm:
                case WeatherType.Mist:
                case WeatherType.SnowStorm:
                    cover.gameObject.SetActive(false);
                    break;
                
                case WeatherType.Rain:
                case WeatherType.StormLightning:
                case WeatherType.StormNoLightning:
                    cover.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
}
