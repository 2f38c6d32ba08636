/*
 * Spawns a rat under each registered spawner while a story flag is on, and removes it when the
 * flag turns off. Spawners join a static list on Awake or enable and leave it on disable.
 * UpdateAll reads the flag once and pushes it to each listed spawner. A spawner enabled after the
 * story list has loaded applies the current flag at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
public class RatsSpawner : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake and on enable, reduced per spawner on disable and cleared on restart. UpdateAll reaches
    /// only spawners listed here.
    /// </summary>
    private static readonly List<RatsSpawner> liste = new List<RatsSpawner>();
    public enum SpawnChances
    {
        weak,
        strong,
        total
    }

    public SpawnChances spawnChances = SpawnChances.total;

    /// <summary>
    /// Set only by a successful spawn and cleared on removal. A failed roll leaves it false, so
    /// each later on-update rolls again until a rat appears.
    /// </summary>
    private bool spawnedOrTriedTo; 
    public GameObject spawnedObject;

    private void Awake()
    {
        liste.Add(this);
    }

    void OnEnable()
    {
        if(!liste.Contains(this))
        {
            liste.Add(this);
        }
        if(StoryConstantList.listeLoaded)
        {
            DoValueUpdate(StoryConstantList.GetREF(StoryConstantType.ratsAttackOccuring).IsOn());
        }
        
    }

    public static void RAZ_FromRestart()
    {
        liste.Clear();
    }
     
    public void OnDisable()
    {
        liste.Remove(this);
    }


    public void DoValueUpdate(bool onOff)
    {
        if(onOff)
        {
            if(!spawnedOrTriedTo)
            { 
                DoSpawn();
            }
            
        }else
        {
            // With no rat present, there is nothing to destroy or reset.
            if(spawnedObject == null)
            {
                return;
            }
            
            
            Destroy(spawnedObject);
            spawnedOrTriedTo = false;
            spawnedObject = null;
        }
    }


    public void DoSpawn()
    {
        if(spawnedObject != null)
        {
            return;
        }

        switch(spawnChances)
        {
            case SpawnChances.weak:
            {
                // Integer Range excludes the maximum, so it returns 0–4: a 1 in 5 chance.
                if(UnityEngine.Random.Range(0, 5) == 0)
                {
                    SpawnRat();
                }

                break;
            }
            case SpawnChances.strong:
            {
                // Range(0, 10) gives 0–9, and only 6–9 pass: a 4 in 10 chance.
                if(UnityEngine.Random.Range(0, 10) > 5)
                {
                    SpawnRat();
                }

                break;
            }
            case SpawnChances.total:
                SpawnRat();
                break;
            
            
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
    
    private void SpawnRat()
    {
        // The rat is parented to the spawner at its position and rotation.
        spawnedObject = Instantiate(GameSceneData.instance.ratPrefab, transform.position, transform.rotation, transform);
        spawnedOrTriedTo = true;
    }

    public static void UpdateAll()
    {
        bool onOff = StoryConstantList.GetREF(StoryConstantType.ratsAttackOccuring).IsOn();

        foreach(RatsSpawner spawner in liste)
        {
            spawner.DoValueUpdate(onOff);
        }
    }
}

}
