/*
 * Builds one DepenseBlock row under blockContent for each entry in Depense.liste, then refreshes
 * those rows while the panel is enabled. Awake hides the panel. SetupContent fills the rows one
 * time only. OnEnable starts a refresh loop and OnDisable stops it. Start triggers one layout
 * rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class OverBlockEnergie : MonoBehaviour
    {
        public GameObject nomsLISTE; 
        public Text energyLeftTXT;
        public Image energyLeftGAUGE;
        public Color defaultColor;
        public Color redColor;
        public Color greenColor;
        public Transform blockContent;
        /// <summary>
        /// Set to true by SetupContent and never reset in this class, so later calls add no
        /// duplicate rows.
        /// </summary>
        public bool setupped;

        public GameObject depenseBlock_PREFAB;

        Coroutine updateDepensesCC;
        List<DepenseBlock> depenseBlocks = new List<DepenseBlock>();


        public  void DisplayEnergyOverBlocNames(bool aff)
        {
            if(nomsLISTE != null)
            {
                nomsLISTE.SetActive(aff);
            }    
        }

        
        public void SetupContent()
        {
            if(setupped == true)
            {
                return;
            }

            setupped = true;
            
            depenseBlocks.Clear();

            foreach (Depense depense in Depense.liste)
            {
                GameObject depenseB = Instantiate(depenseBlock_PREFAB, blockContent);

                // Sucker entries pass (true, false, true) to Setup and other entries pass the
                // reverse flags (false, true, false).
                if(depense.sucker == true)
                {
                    depenseB.GetComponent<DepenseBlock>().Setup(depense, true, false, true);
                }    
                else
                {
                     depenseB.GetComponent<DepenseBlock>().Setup(depense, false, true, false);
                }

                depenseBlocks.Add(depenseB.GetComponent<DepenseBlock>());

            }
        }


        public void Awake()
        {
            // Hides the panel as soon as it loads, so OnEnable and Start run only after something
            // activates it.
            gameObject.SetActive(false);
        }

        public void OnEnable()
        {
            // Stops any earlier loop first, so enabling the panel again does not leave two refresh
            // loops running.
            if(updateDepensesCC != null) StopCoroutine(updateDepensesCC);
            updateDepensesCC = StartCoroutine(UpdateDepenses());
        }

        public void OnDisable()
        {
            if(updateDepensesCC != null) StopCoroutine(updateDepensesCC);
        }




        public IEnumerator UpdateDepenses()
        {
            // Each pass refreshes every row and then waits 0.4 seconds before it checks enabled
            // again.
            while (enabled == true)
            {
                foreach (DepenseBlock block in depenseBlocks)
                {
                    block.UpdateInfo();
                }
                yield return new WaitForSeconds(0.4f);
            }
        }



        
        public IEnumerator Rebuild()
        {

            // Waits for the next fixed update before forcing blockContent's layout to rebuild.
            yield return new WaitForFixedUpdate();
             LayoutRebuilder.ForceRebuildLayoutImmediate(blockContent.GetComponent<RectTransform>());

            yield break;
        }



        public void Start()
        {
            StartCoroutine(Rebuild());
        }


    }
}
