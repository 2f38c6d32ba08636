/*
 * Fills a progress bar and percentage text while a row of letters scrambles and locks in one by
 * one. StartUpdate must run first to reset which letters are pending. Each UpdateValues call takes
 * a 0–100 value, rerolls the pending letters and locks at most one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;

namespace IFSCL
{
public class FVirtCodesGeneratorPrefab : FContentPrefab
{
	public UnityEngine.UI.Image fillBar;
	public TextMeshProUGUI fillText;
	public TextMeshProUGUI fillTextBg;
	public Text[] letters;
	public AudioSource loopAudioSource;
	public AudioClip generateLetter;
	
	public string[] alphabet = { "A", "B", "C", "D", "E", "F", "X", "Y", "Z" };

	public List<Text> lettersToValidate = new List<Text>();
	public List<Text> lettersValidated = new List<Text>();

	public void StartUpdate()
	{
		lettersToValidate = new List<Text>(letters);
		lettersValidated = new List<Text>();
		
		foreach(Text letter in letters)
		{
			letter.GetComponentInParent<Animator>(true).Play("idle");
		}
	}
	
	public void UpdateValues(float value)
	{
		fillBar.fillAmount = value / 100;
		fillText.text = string.Format("{0:00}%", value); 
		fillTextBg.text = string.Format("{0:00}%", value);
		
		foreach(Text letter in lettersToValidate)
		{
			letter.text = alphabet[UnityEngine.Random.Range(0, alphabet.Length)];
		}
		
		// A letter locks when progress plus 5% exceeds the locked share. With 4 letters at 20%,
		// 0.25 > 0/4 locks the first; the second needs progress above 20%, because 0.25 > 0.25 is
		// false.
		if(lettersToValidate.Count > 0 && (value / 100 + 0.05f) > (lettersValidated.Count / (float)letters.Length))
		{
			ValidateLetter(lettersToValidate[0]);
		}
		
	}
	
	public void ValidateLetter(Text _t)
	{
		if(lettersToValidate.Contains(_t))
		{
			lettersToValidate.Remove(_t);
			lettersValidated.Add(_t);
			// Moving the letter out of lettersToValidate stops later calls from rerolling its
			// text.
			_t.GetComponentInParent<Animator>(true).Play("validate");
			PlayOneShot(generateLetter);
			
		}
	}
	
}

}
