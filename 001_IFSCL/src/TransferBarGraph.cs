/*
 * Drives a bar whose animation speed and two light bars grow with the number of open program
 * windows. Awake freezes the animator and collapses both bars until UpdateOpenedWindowsStat sets
 * speed and widths. InitBtns boots every button and then runs that update. Bar pointer events go
 * only to the first button.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL;

namespace IFSCL
{
public class TransferBarGraph : MonoBehaviour
{
	
    public CarteGraph cartetransf1;
	public CarteGraph cartetransf2;
	public CarteGraph cartetransf3;
	public CarteGraph cartetransf4;
	public CarteGraph cartetransf5;
	
	
    
	public GameObject cadreTransf;
	public GameObject btca;
	public AudioSource audioSource;
	public Animator animator;
	

	
	public GameObject lightBar0;
	public GameObject lightBar1;
	
	public BtnTransf[] btns;
	
	public CommonTooltip commonTooltip;
	
	

	public void Awake()
	{
		animator.speed = 0;
		lightBar0.transform.localScale = new Vector3(0, 1, 1);
		lightBar1.transform.localScale = new Vector3(0, 1, 1);
	}
	
	
	public void OnTransfBarMove_AndUp()
	{
		btns[0].OnTransfBarMove_AndUp();
	}
	
	public void OnTransfBarDown()
	{
		btns[0].OnTransfBarDown();
	}
	
	
	public void InitBtns()
	{
		foreach(BtnTransf btn in btns)
		{
			btn.OnBootComplete();
		}
		
		UpdateOpenedWindowsStat();
	}


	public void PushFront()
	{
		transform.SetAsLastSibling();
		// The firewall is raised after this object, so it ends up drawn ahead of it when it is not
		// closed.
		if(ProgramsF.GetA_SC<PrgFirewall>().etat != OpenCloseStatus.Closed)
		{
			ProgramsF.GetA_SC<PrgFirewall>().PushFront();
		}
	
	}

	public void PushBack()
	{
		transform.SetAsFirstSibling();
	}

	
	public void UpdateOpenedWindowsStat()
	{
		// While inactive, speed and bar widths are left as they were.
		if(!gameObject.activeSelf)
		{
			return;
		}
		
		int totalWin = ProgramsF.GetTotalOpenedWindows();
		// Speed grows by 0.1 per window, so 5 windows give 1.5.
		animator.speed = 1f + 0.1f*totalWin;

		// Widths by count: 1–2 give 0, 3–4 give 0.2, 5–6 give 0.4, 7–8 give 0.6, 9–10 give 0.8 and
		// 11 or more give 1. At zero windows no branch runs, so the widths keep their last values.
		if(totalWin > 6)
		{
			if(totalWin > 10)
			{
				lightBar0.transform.localScale = new Vector3(1, 1, 1);
				lightBar1.transform.localScale = new Vector3(1, 1, 1);
			}else if(totalWin > 8)
			{
				lightBar0.transform.localScale = new Vector3(0.8f, 1, 1);
				lightBar1.transform.localScale = new Vector3(0.8f, 1, 1);
			}else
			{
				lightBar0.transform.localScale = new Vector3(0.6f, 1, 1);
				lightBar1.transform.localScale = new Vector3(0.6f, 1, 1);
			}
		}else if(totalWin > 2)
		{
			if(totalWin > 4)
			{
				lightBar0.transform.localScale = new Vector3(0.4f, 1, 1);
				lightBar1.transform.localScale = new Vector3(0.4f, 1, 1);
			}else
			{
				lightBar0.transform.localScale = new Vector3(0.2f, 1, 1);
				lightBar1.transform.localScale = new Vector3(0.2f, 1, 1);
			}
		}else if(totalWin > 0)
		{
			lightBar0.transform.localScale = new Vector3(0f, 1, 1);
			lightBar1.transform.localScale = new Vector3(0f, 1, 1);
		}
	}
	
}

}
