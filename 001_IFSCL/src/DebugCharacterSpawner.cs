using System;
using IFSCL.RealWorld;
using Sirenix.OdinInspector;
using UnityEngine;
using Random = UnityEngine.Random;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace IFSCL {
    public class DebugCharacterSpawner : MonoBehaviour {
        [Button("Generate Earth here")]
        public void GenerateLw() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-10, 10), 0, Random.Range(-10, 10));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #0")]
        public void SpawnPreset0() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(20, -18), 1442, Random.Range(-112, 89));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #1")]
        public void SpawnPreset1() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(120, 118), 704, Random.Range(-107, -57));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #2")]
        public void SpawnPreset2() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-101, 118), 1880, Random.Range(-78, -117));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #3")]
        public void SpawnPreset3() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(31, 20), 316, Random.Range(15, -73));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #4")]
        public void SpawnPreset4() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-26, -49), 454, Random.Range(36, 32));
        } 
        [BoxGroup("Jiemba"), Button("Jiemba #5")]
        public void SpawnPreset5() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-109, 85), 1519, Random.Range(9, 108));
        } 
        [BoxGroup("Jiemba"), Button("Jiemba #6")]
        public void SpawnPreset6() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(116, 80), 1952, Random.Range(108, -128));
        } 
        [BoxGroup("Jiemba"), Button("Jiemba #7")]
        public void SpawnPreset7() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(99, -33), 1359, Random.Range(-106, -62));
        } 
        [BoxGroup("Jiemba"), Button("Jiemba #8")]
        public void SpawnPreset8() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-91, -28), 412, Random.Range(-23, 71));
        } 
        [BoxGroup("Jiemba"), Button("Jiemba #9")]
        public void SpawnPreset9() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-37, 57), 296, Random.Range(109, -116));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #10")]
        public void SpawnPreset10() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-116, 28), 977, Random.Range(-68, 109));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #11")]
        public void SpawnPreset11() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-33, 56), 1461, Random.Range(110, -58));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #12")]
        public void SpawnPreset12() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(1, -76), 1623, Random.Range(-36, -11));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #13")]
        public void SpawnPreset13() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(11, -89), 396, Random.Range(123, -54));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #14")]
        public void SpawnPreset14() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(67, -119), 371, Random.Range(120, 104));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #15")]
        public void SpawnPreset15() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-83, -17), 474, Random.Range(-33, 78));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #16")]
        public void SpawnPreset16() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-37, 120), 1718, Random.Range(67, 28));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #17")]
        public void SpawnPreset17() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-35, -99), 599, Random.Range(-46, 48));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #18")]
        public void SpawnPreset18() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-104, 116), 1469, Random.Range(79, -55));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #19")]
        public void SpawnPreset19() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-32, -103), 5, Random.Range(-102, 125));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #20")]
        public void SpawnPreset20() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-117, -21), 33, Random.Range(33, 30));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #21")]
        public void SpawnPreset21() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-124, -104), 1383, Random.Range(83, -19));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #22")]
        public void SpawnPreset22() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(-62, -80), 1152, Random.Range(-30, 57));
        }

        [BoxGroup("Jiemba"), Button("Jiemba #23")]
        public void SpawnPreset23() {
            var realGuide = RealGuide.CreateNew(personnage.ToString(), costume, null, null);
            realGuide.transform.position = this.transform.position +
                                          new Vector3(Random.Range(43, 78), 1760, Random.Range(-55, 125));
        }

        public CharacterBase personnage;
        public CostumeType costume = CostumeType.EarthS4;
    }
}
