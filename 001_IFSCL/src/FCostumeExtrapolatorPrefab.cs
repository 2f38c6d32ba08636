/*
 * Runs the costume extrapolation window. It keeps one CostumeFeedValues, and input feeds, costume
 * setup and generation all end in FillersUpdate, which refreshes the feed bars, indicators, shader
 * textures and generation fill from those values. OnSetStatus maps each CostumeStatus to a 3D pass
 * on asset3D and a thin-bar animation, and starts a repeating scan for readyForExtrapolation.
 * SetupCostume with null resets everything to empty and runs on open and at close finish; given a
 * warrior, it loads that warrior's LyokoS3 model and sprite.
 */
using IFSCL;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using IFSCL.Programs;
using UnityEngine.UI;

public class FCostumeExtrapolatorPrefab : FContentPrefab
{
    /// <summary>
    /// Seconds between DoScanPass calls in ScanLoop.
    /// </summary>
    public float waitBetweenScans = 2f;
    /// <summary>
    /// This reference is readonly, so the same values object is cleared and refilled, never
    /// replaced. Feed bars and comparisons therefore always read the current values.
    /// </summary>
    public readonly CostumeFeedValues feedValues = new CostumeFeedValues();

    public Animator mainAnimator;

    public AudioSource audioSourceLoop;

    public TextMeshProUGUI stepNameTXT, characterName;
    public Image costumeSprite;
    public Sprite costumeSissiS3_sprite, costumeOtherS3_sprite;
    public Animator costumeCodeAnimator;
    public Animator costumeLooper;
    public GameObject rhrFeedback;
    public GameObject describer;

    public Texture extrapBMI, extrapBGP, extrapBMD, extrapWHR;
    public Image fillGeneration;

    public CostumeFeedBar[] costumeFeedBars;
    public Image[] indicators;
    public Sprite indicatorAdded, indicatorReady;
    public Texture black;

    public Image extrapolatorBar;
    public Animator thinBars;

    public CostumeExtrapolator3D asset3D;
    public RawImage rawImg, rawImg2;

    /// <summary>
    /// Handle of the running ScanLoop, kept so OnSetStatus can stop it once the status is no longer
    /// readyForExtrapolation.
    /// </summary>
    public Coroutine scanLoopCC = null;

    public void OnOpenCall()
    {
        audioSourceLoop.Stop();
        asset3D.Show(false);
        asset3D.CheckRtCam_Visibility();
        SetupCostume(null);
        describer.SetActive(false);
    }
    public void OnCostumeReady()
    {
        foreach (Image item in indicators)
        {
            item.sprite = indicatorReady;
        }
        audioSourceLoop.Stop();
    }
    public void OnSendInputFeed(CostumeFeedInfo feedInfoType, int cutValeurX0)
    {
        // Web info feeds skip the costume-code animation. Every other feed toggles the describer
        // off and on so it restarts, and disables the looper so costumeCodeActivate can play.
        if(feedInfoType != CostumeFeedInfo.WebInfoType)
        {
            describer.SetActive(false);
            describer.SetActive(true);
            costumeLooper.enabled = false;
            costumeCodeAnimator.Play("costumeCodeActivate");
        }

        feedValues.SetFeed(feedInfoType, cutValeurX0);
        FillersUpdate();
    }
    public void OnSetStatus(CostumeStatus s)
    {
        // The bar shader scrolls one way while extrapolating and the opposite way for every other
        // status.
        extrapolatorBar.material.SetFloat("_Speed", s == CostumeStatus.extrapolating ? 0.1f : -0.1f);
        // The label shows the status name and its number. Example: a status with value 2 shows its
        // name followed by " // - 2 - ".
        stepNameTXT.text = s.ToString() + " // - " + ((int)s).ToString() + " - ";

        if(s == CostumeStatus.readyForExtrapolation)
        {
            scanLoopCC = StartCoroutine(ScanLoop());
        }
        else if (scanLoopCC != null)
        {
            StopCoroutine(scanLoopCC);
        }
        // generated and readyForExtrapolation both call DoGeneratePass, with opposite flags.
        // extrapolating and extrapolated call DoExtrapPass, and every other status falls back to
        // DoScanPass.
        if(s == CostumeStatus.generated)
        {
            asset3D.DoGeneratePass(false);
        }
        else if (s == CostumeStatus.readyForExtrapolation)
        {
            asset3D.DoGeneratePass(true);
        }
        else if(s == CostumeStatus.extrapolating || s == CostumeStatus.extrapolated)
        {
            asset3D.DoExtrapPass();
        }
        else
        {
            asset3D.DoScanPass();
        }

        if(s == CostumeStatus.extrapolating || s == CostumeStatus.extrapolated)
        {
            thinBars.Play("ThinBarsLoad", -1);
        }
        else
        {
            thinBars.Play("ThinBarsEmpty", -1);
        }
        if(s == CostumeStatus.extrapolated)
        {
            OnCostumeReady();
        }
    }
    public IEnumerator ScanLoop()
    {
        while (this.gameObject != null)
        {
            asset3D.DoScanPass();
            yield return new WaitForSeconds(waitBetweenScans);
        }
    }
    public void OnGenerationStarted(CharacterBase characterBase)
    {
        costumeLooper.enabled = true;
        // The looper clip name is built from the lowercased character. Example: odd plays
        // costumeLoopFull_odd.
        costumeLooper.Play("costumeLoopFull_" + characterBase.ToString().ToLower());
        asset3D.Show(false);
        asset3D.LG_3dSwap.SetCharacterModel(characterBase, CostumeType.LyokoS4, null, null);
        asset3D.DoZoomUnFocus();
        FillersUpdate();
    }
    public void OnCloseStarted()
    {
        mainAnimator.Play("OnCloseStarted");
    }
    public void OnCloseFinished()
    {
        asset3D.Hide(false);
        SetupCostume(null);
        audioSourceLoop.Stop();
    }
    public void SetupCostume(LyokoGuerrier _lg)
    {
        costumeLooper.enabled = false;
        asset3D.DoResetPass();
        // The raw images that show the 3D render are on only when a warrior is given.
        rawImg.enabled = _lg != null;
        rawImg2.enabled = _lg != null;

        if (_lg == null)
        {
            asset3D.LG_3dSwap.ClearModel();
            asset3D.Hide(true);
            costumeSprite.gameObject.SetActive(false);
            costumeSprite.sprite = null;
            characterName.text = " --- ";
        }
        else
        {
            asset3D.Show(true);
            asset3D.LG_3dSwap.SetCharacterModel(_lg.character, CostumeType.LyokoS3, null, null);
            asset3D.DoZoomFocus();
            asset3D.DoScanPass();

            costumeSprite.gameObject.SetActive(true);
            costumeCodeAnimator.Play("costumeCodeIdleOff", -1, 0f);
            if(_lg.character == CharacterBase.sissi)
            {
                costumeSprite.sprite = costumeSissiS3_sprite;
            }
            else
            {
                costumeSprite.sprite = costumeOtherS3_sprite;
            }
            characterName.text = _lg.nomTraduit + " outfit ";
        }
        audioSourceLoop.Stop();
        // Clearing here means a new costume, or none, always starts with every feed empty.
        feedValues.Clear();
        FillersUpdate();
    }

    public void FillersUpdate()
    {
        foreach (CostumeFeedBar costumeFeedBar in costumeFeedBars)
        {
            costumeFeedBar.UpdateValues(feedValues);
        }
        // A texture slot gets black while its feed is 0, so only the feeds that were supplied
        // appear in the bar.
        rhrFeedback.SetActive(!feedValues.IsValueEmpty(CostumeFeedInfo.RestingHeartRate));
        extrapolatorBar.material.SetTexture("_BmiTex", feedValues.IsValueEmpty(CostumeFeedInfo.BodyMassIndex) ? black : extrapBMI);
        extrapolatorBar.material.SetTexture("_BmdTex", feedValues.IsValueEmpty(CostumeFeedInfo.BoneMineralDensity) ? black : extrapBMD);
        extrapolatorBar.material.SetTexture("_WhrTex", feedValues.IsValueEmpty(CostumeFeedInfo.WaistToHipRatio) ? black : extrapWHR);
        extrapolatorBar.material.SetTexture("_BgpTex", feedValues.IsValueEmpty(CostumeFeedInfo.BodyGrowthCurve) ? black : extrapBGP);
        // The generation fill animates and plays its sound only when it starts from 0. Later
        // updates with web info still set leave it alone, and clearing web info drops the fill
        // straight back to 0.
        if(feedValues.IsValueEmpty(CostumeFeedInfo.WebInfoType))
        {
            fillGeneration.fillAmount = 0f;
        }
        else if(fillGeneration.fillAmount == 0f)
        {
            PlayOneShot(BanqueSonore.instance.data.virtualBuilder_BuildAdded);
            fillGeneration.DOFillAmount(1f, 1f);
        }

        // Indicator i follows feed type (CostumeFeedInfo)i, so the indicators array must be
        // ordered like the enum.
        for (int i = 0; i < indicators.Length; i++)
        {
            CheckIndicator(i, !feedValues.IsValueEmpty((CostumeFeedInfo)i));
        }
    }

    /// <summary>
    /// The added sprite is set only when the feed is present. A hidden indicator keeps its last
    /// sprite, which OnCostumeReady may have set to the ready sprite.
    /// </summary>
    private void CheckIndicator(int id, bool isPositive)
    {
        if(isPositive)
        {
            indicators[id].sprite = indicatorAdded;
        }
        indicators[id].enabled = isPositive;
    }

    /// <summary>
    /// Compares the entered values with the stored values of the warrior for this character,
    /// passing includeWebInfo through.
    /// </summary>
    public bool CheckFeedingValues(CharacterBase characterBase, bool includeWebInfo)
    {
        return LyokoGuerrier.GetByCharacter(characterBase).CompareCostumeFeedValues(feedValues, includeWebInfo);
    }

    public void OnExtrapolationStarted(CharacterBase characterBase)
    {
        asset3D.DoZoomUnFocus();
        asset3D.LG_3dSwap.SetCharacterModel(characterBase, CostumeType.LyokoS4, null, null);
        audioSourceLoop.Play();
    }
}
