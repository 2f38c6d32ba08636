/*
 * Drives a 3D network view where hidden relays sit at shuffled spots and the player links the
 * antenna to them. RegenerateSeed builds the shuffled spot order and the relay addresses,
 * UpdateSpots places the fast and slow pulses from that order, and UpdateLines draws one line per
 * added relay. The fast pulses' addresses form the working set that added relays are checked
 * against. Camera placement, the coroutine reveal and save loading sit on top of this shared
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using System.Linq;
using UnityEngine;
using IFSCL.Save;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Awake sets the static instance, so only the most recently awakened copy is reachable through
    /// it.
    /// </summary>
    public class NetHack3D : Camera3D_Manager
    {
		public static NetHack3D instance;
		
		public float lineSpaceFromTarget = 1.5f;
		public Transform[] relaysSpots;
		public NetPulse3D[] slowPulses;
		public NetPulse3D[] fastPulses;
		public LineRenderer[] nmapLines;
		public List<string> addedRelays = new List<string>();
		public Material fastPulseMat;
		public int[] randomSeed;
		public List<string> allRelayAddresses;
		public List<string> workingRelaysAdresses;
		[ColorUsage(false, true)]
		public Color matColorBase, matColorConfirm;
		public bool locInProgress = false;

		public Transform kadicAntenna;
		public Transform camPosAntenna;

        #region Start
		public void CenterBackToAntenna() { rtsCam.EndFollow(); rtsCam.LookAt = camPosAntenna.position; rtsCam.Rotation = 90; rtsCam.Distance = 30; rtsCam.Tilt = 90; } 

		public void DisplayAllPulse() { StartCoroutine(DelayedDisplay()); MSG.AffMultiple_OnCurrent(MSG.GetWord("displayingRelays"),MSGcolor.blue); } 

		/// <summary>
		/// Counts each added entry found in the working set, so extras do not block a match:
		/// working {A,B} and added {A,X,B} gives n=2, which returns true.
		/// </summary>
		public bool AreAddressCorresponding() { int n = 0; foreach (string s in addedRelays) { if (workingRelaysAdresses.Contains(s)) n++; }if (n == workingRelaysAdresses.Count) return true; return false; } 

		/// <summary>
		/// Line k belongs to addedRelays[k] and shows only while that relay is found and active;
		/// both ends move lineSpaceFromTarget inward so the line stops short of the antenna and the
		/// relay.
		/// </summary>
		public void UpdateLines() { int s = 0; foreach (LineRenderer l in nmapLines) { l.gameObject.SetActive(false); if (addedRelays.Count > s) { NetPulse3D p = GetRelayByAdress(addedRelays[s]); if (p != null && p.gameObject.activeSelf) { l.gameObject.SetActive(true); Vector3 l0p = kadicAntenna.localPosition; Vector3 l1p = GetRelayByAdress(addedRelays[s]).transform.localPosition; l.SetPosition(0, Vector3.MoveTowards(l0p, l1p, lineSpaceFromTarget)); l.SetPosition(1, Vector3.MoveTowards(l1p, l0p, lineSpaceFromTarget)); } } s++; } } 

		public bool IsNetworkSetupped() { if (AreAddressCorresponding()) { if (VarG.otherData.netHack_configDone)return true; return false; }  return false; } 

		public void ZoomOut() { rtsCam.LookAt = camPosAntenna.position; rtsCam.Distance = 100; } 

		/// <summary>
		/// Pulses are hidden before the lines are rebuilt, so every line ends up hidden until the
		/// pulses are shown again.
		/// </summary>
		public override void Show(bool direct = false) { base.Show(direct); HideAllPulse(false); UpdateSpots(); UpdateLines(); } 

		public override void Awake() { instance = this; base.Awake(); RegenerateSeed(); } 

		/// <summary>
		/// With force the working set is copied into the added list, so the check below passes and
		/// the confirm colour is applied.
		/// </summary>
		public void DoFinalConfiguration(bool force) { if (force) { addedRelays.Clear(); foreach (string s in workingRelaysAdresses) addedRelays.Add(s); }if (AreAddressCorresponding()) { VarG.otherData.netHack_configDone = true; fastPulseMat.SetColor("_Color", matColorConfirm); } else { VarG.otherData.netHack_configDone = false; fastPulseMat.SetColor("_Color", matColorBase); } } 

		/// <summary>
		/// Random.Range on ints excludes 4999, so the suffix runs from 1999 to 4998; for example
		/// i=3 with 2500 gives "32500". The shuffle turns the identity order into a spot
		/// permutation.
		/// </summary>
		public void RegenerateSeed(int[] manualSeed = null, string[] manualAllRelays = null) { if(VarG.otherData!=null)VarG.otherData.netHack_configDone=false;fastPulseMat.SetColor("_Color",matColorBase);randomSeed=new int[relaysSpots.Length];addedRelays.Clear();allRelayAddresses.Clear();if(manualSeed!=null){randomSeed=manualSeed;allRelayAddresses=manualAllRelays.ToList();}else{for(int i=0;i<randomSeed.Length;i++){randomSeed[i]=i;allRelayAddresses.Add(i+""+UnityEngine.Random.Range(1999,4999));}randomSeed.Shuffle();}UpdateSpots();UpdateLines(); } 

		/// <summary>
		/// Fast pulses take the first seed entries and define the working addresses, and slow
		/// pulses take the rest, so fastPulses plus slowPulses must not exceed relaysSpots.
		/// </summary>
		public void UpdateSpots() { workingRelaysAdresses.Clear();int u=0;foreach(NetPulse3D sp in fastPulses){int i=randomSeed[u];Transform t=relaysSpots[i];if(t==null){Debug.LogError("no enough relay Spots");return;}sp.Setup(i,allRelayAddresses[i],t.position); u++;workingRelaysAdresses.Add(allRelayAddresses[i]);}foreach(NetPulse3D sp in slowPulses){int i=randomSeed[u];Transform t=relaysSpots[i];if(t==null){Debug.LogError("no enough relay Spots");return;}sp.Setup(i,allRelayAddresses[i],t.position); u++;} } 

		public NetPulse3D GetRelayByAdress(string _s) { foreach (NetPulse3D a in fastPulses) if (a.address == _s) return a; foreach (NetPulse3D a in slowPulses) if (a.address == _s) return a; return null; } 

		/// <summary>
		/// Reveals slow pulses and then fast ones, each 0.8 s apart, and refreshes the lines at
		/// every step; locInProgress stays true for the whole reveal.
		/// </summary>
		public IEnumerator DelayedDisplay() { locInProgress = true; foreach (NetPulse3D p in slowPulses){p.gameObject.SetActive(true);UpdateLines();yield return new WaitForSeconds(.8f); }foreach (NetPulse3D p in fastPulses) { p.gameObject.SetActive(true); UpdateLines(); yield return new WaitForSeconds(.8f); } locInProgress = false; } 

		public void AddRelay(string _s) { addedRelays.Add(_s); UpdateLines(); } 

		public void HideAllPulse(bool withMSG = false) { foreach (NetPulse3D p in slowPulses) p.gameObject.SetActive(false); foreach (NetPulse3D p in fastPulses) p.gameObject.SetActive(false); if (withMSG) MSG.AffMultiple_OnCurrent(MSG.GetWord("hidingRelays"),MSGcolor.blue); } 

		public void OnCountdownCompleted() { HideAllPulse(true); } 

		/// <summary>
		/// RegenerateSeed clears addedRelays, so the saved relays are replayed only after it runs.
		/// </summary>
		public void LoadFromSavegame(GameCamData data,	ProgramsFData data2 ) { if (data == null)return; rtsCam.LookAt = data.lookAt; rtsCam.lookHeight = data.lookHeight; rtsCam.LookAtHeightOffset = data.lookHeightOffset; rtsCam.Rotation = data.rotation; rtsCam.Distance = data.distance; rtsCam.Tilt = data.tilt; rtsCam.Smoothing = data.smoothing; rtCam.fieldOfView = data.fov; if (data2 == null)return; RegenerateSeed(data2.netHackSeed, data2.netHackAllRelays); foreach (string s in data2.netHackAddedRelay) AddRelay(s); } 

		public void DoUnsetup() { RegenerateSeed(null, null); } 
		#endregion
    }
}
