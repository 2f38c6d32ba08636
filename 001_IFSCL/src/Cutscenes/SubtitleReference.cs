/*
 * Keeps a static list of subtitle holders so other code can fetch the banners for a given origin
 * through GetByOrigin. Instances join the list in Awake; their subtitle, class subtitle and
 * question banners are hidden on Start, at cutscene end, or when pause is disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace IFSCL.Cutscenes{
public class SubtitleReference : MonoBehaviour
{
    /// <summary>
    /// Static, so entries outlive scene loads until RAZ_FromRestart clears them.
    /// </summary>
    public static List<SubtitleReference> liste = new List<SubtitleReference>();
    
    [SerializeField] public SubtitleBanner subtitleBanner;
    [SerializeField] public QuestionBanner questionBanner;
    [SerializeField] public ClassSubtitleBanner classSubtitleBanner;
    [SerializeField] public GameObject subtitleContainer;
    [SerializeField] public SubtitleRefOrigin origin;

    void Start()
    {
        CheckActivation();
    }

    void Awake()
    {
        // While playing, only objects in the scene named GameScene register; outside play mode
        // every instance does.
        if (Application.isPlaying && gameObject.scene.name != "GameScene") return;
        if (!liste.Contains(this)) liste.Add(this);
    }

    void CheckActivation()
    {
        subtitleBanner.gameObject.SetActive(false);
        classSubtitleBanner.gameObject.SetActive(false);
        questionBanner.Hide();
        // Removes only this component, not its GameObject; the list entry then compares equal to
        // null in Unity, which OnPauseDisabled checks.
        Destroy(this);
    }
    public void OnCutsceneEnded()
    {
        subtitleBanner.gameObject.SetActive(false);
        classSubtitleBanner.gameObject.SetActive(false);
        questionBanner.Hide();
    }

    public static void OnPauseDisabled()
    {
        foreach(SubtitleReference subRef in liste) if(subRef!=null)subRef.CheckActivation();
    }

    public static SubtitleReference GetByOrigin(SubtitleRefOrigin _origin)
    {
        // Returns the first match in registration order; with no match it logs and returns null.
        foreach (SubtitleReference es in liste) if (es.origin == _origin) return es;
        MSG.AffCriticalInfo("couldn't find subtitleRefOrigin of type " + _origin.ToString());
        return null;
    }

    public static void RAZ_FromRestart()
    {
        liste.Clear();
    }
}
}
