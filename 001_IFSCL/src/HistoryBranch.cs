/*
 * Lays out one branch of the history graph with random variation. Setup shows the branch, turns
 * the sub-branch and text highlight on each with a one-in-two chance, and shifts the text box and
 * sub-branch sideways by random offsets. SetupEmpty hides the whole branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class HistoryBranch : MonoBehaviour
{
    public Image subBranch;
    public RectTransform txtBox;
    public Image txtBoxHL;

    public void Setup()
    {
        gameObject.SetActive(true);
        subBranch.enabled = (Random.Range(0, 2) == 0);
        txtBox.anchoredPosition = new Vector2(Random.Range(-13f, 6.5f), txtBox.anchoredPosition.y);
        subBranch.rectTransform.anchoredPosition = new Vector2(Random.Range(-18f, 16f), subBranch.rectTransform.anchoredPosition.y);

        txtBoxHL.enabled = (Random.Range(0, 2) == 0);
        txtBoxHL.gameObject.SetActive(txtBoxHL.enabled);
    }

    public void SetupEmpty()
    {
        gameObject.SetActive(false);
    }
}
