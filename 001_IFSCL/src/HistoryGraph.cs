/*
 * Sets every branch from a HistoryData. The name "empty" hides all branches, and any other name
 * re-randomizes each one. If no branches were assigned, Init first collects them under
 * branchesArray, including inactive ones, and then starts empty.
 */
using UnityEngine;

public class HistoryGraph : MonoBehaviour
{
    public HistoryBranch[] branches;
    public GameObject branchesArray;

    public void Init()
    {
        if (branches.Length == 0)
        {
            branches = branchesArray.GetComponentsInChildren<HistoryBranch>(true);
        }
        Feed(new HistoryData("empty"));
    }
    public void Feed(HistoryData historyData)
    {
        if(historyData.nom == "empty")
        {
            foreach (HistoryBranch br in branches)
            {
                br.SetupEmpty();
            }
            return;
        }

        foreach (HistoryBranch br in branches)
        {
            br.Setup();
        }
    }
}
