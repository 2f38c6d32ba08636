/*
 * Reload view that shows the selected fighter's model on a coloured card, counts a six-digit ammo
 * readout upward and grants AP as an animation advances. Show picks the fighter from the
 * PrgWeaponReload program for OSTarget.SC, reskins the model and starts the reload clip. The Anm_
 * methods are public steps that change material looks, add AP, play sounds, start or stop the
 * counter timer, or close the program window. Update advances the readout only when that timer
 * reports a reached increment.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld
{
    public class WeaponReload3D : Camera3D_Manager
    {
        public static WeaponReload3D Instance;
        public readonly MainTimer T_weaponReload = new MainTimer(2);
        public Material[] mats;
        public LG_3dSwap lgSwapper;
        public Text ammoValueTextField;
        public int nbINT;
        public Image card;
        public Image cardIcon;
        public Color greenColor;
        [Header("colors")]
        public Color32 CardColor_Odd;
        public Color32 CardColor_Aelita;
        public Color32 CardColor_Ulrich;
        public Color32 CardColor_Yumi;
        public Color32 CardColor_William;
        [Header("icons")]
        public Sprite CardIcon_Odd;
        public Sprite CardIcon_Aelita;
        public Sprite CardIcon_Ulrich;
        public Sprite CardIcon_Yumi;
        public Sprite CardIcon_William;

        public Animator animator;
        public int apLeftToGive;
        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }
        public override void Show(bool direct = false)
        {            
            base.Show(direct);
            // Shows the selected fighter's model and computes the AP to give from it, e.g. AP 3 gives 5.
            LyokoGuerrier selected = ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).selectedLW;
            // With no fighter selected, the view falls back to the odd model, but Anm_AddAP still
            // grants nothing because it checks the selection again.
            CharacterBase chara = selected != null ? selected.character : CharacterBase.odd;
            SwapLw(chara);
            // apLeftToGive caps how many later Anm_AddAP calls actually add a point.
            apLeftToGive = 8 - LyokoGuerrier.GetByCharacter(chara).GetGuide().battleProfile.AP;
            animator.Play("ammoLwReload", -1,0);
        }
        public void SwapLw(CharacterBase _chara)
        {
            switch (_chara)
            {
                // A character outside these five cases leaves the card colour and icon as they
                // were.
                case CharacterBase.odd: Setup(CardColor_Odd, CardIcon_Odd); break;
                case CharacterBase.ulrich: Setup(CardColor_Ulrich, CardIcon_Ulrich); break;
                case CharacterBase.yumi: Setup(CardColor_Yumi, CardIcon_Yumi); break;
                case CharacterBase.aelita: Setup(CardColor_Aelita, CardIcon_Aelita); break;
                case CharacterBase.william: Setup(CardColor_William, CardIcon_William); break;
            }
            // The loop below reads createdChildren right after this call, which passes no
            // callback, so it only finds children the call has already built.
            lgSwapper.SetCharacterModel(_chara, LyokoGuerrier.GetByCharacter(_chara).GetLyokoCostumeType(), null, null);

            bool anySkin = false;
            foreach (Transform child in lgSwapper.createdChildren)
            {
                var mr = child.GetComponent<SkinnedMeshRenderer>();
                if (mr != null)
                {
                    // Unlike the shared swap helper, only head and body renderers are reskinned
                    // here; a renderer whose name contains both matches twice and ends up with
                    // mats[1].
                    if (mr.name.ToLower().Contains("head"))
                    {
                        mats[0].SetTexture("_BaseTex", mr.sharedMaterial.GetTexture("_Texture"));
                        mr.sharedMaterial = mats[0];
                        anySkin = true;
                    }
                    if (mr.name.ToLower().Contains("body"))
                    {
                        mats[1].SetTexture("_BaseTex", mr.sharedMaterial.GetTexture("_Texture"));
                        mr.sharedMaterial = mats[1];
                        anySkin = true;
                    }

                }
                string childName = child.gameObject.name;
                if (childName == "mixamorig:Hips" || childName == "mixamorig_Hips" || childName == "QuickRigCharacter_Reference")
                {
                    var childAnimator = child.parent.gameObject.GetComponent<Animator>();
                    if (childAnimator != null)
                    {
                        childAnimator.enabled = false;
                    }
                    child.gameObject.SetActive(false);
                }
            }
            if (!anySkin) { Debug.LogWarning("no SkinnedMeshRenderer found"); }
        }
        public void Setup(Color32 cardColor, Sprite _cardIcon)
        {
            card.color = cardColor;
            cardIcon.overrideSprite = _cardIcon;
            // Every card setup also resets _Contrast to 0 on each material.
            Anm_SetMat1();
        }
        public void Anm_SetMat1()
        {
            foreach (Material m in mats)
            {
                m.SetFloat("_Contrast", 0);
            }
        }
        public void Anm_SetMat2()
        {
            foreach (Material m in mats)
            {
                m.SetFloat("_Contrast", 1);
            }
        }
        /// <summary>
        /// For each material, the rim goes from grey to green and the outline from 2 to 1 in 0.1 s.
        /// The outline then goes to 3, back to 1, and to 2 as the rim returns to grey. Each of
        /// these later steps waits 0.2 s and takes 0.2 s, so the chain lasts about 1.3 s in all.
        /// </summary>
        public void Anm_Green()
        {
            foreach (Material m in mats)
            {
                m.SetFloat("_OutlinePower", 2);
                m.SetColor("_RimColor", Color.grey);
                m.DOColor(greenColor, "_RimColor", 0.1f);
                m.DOFloat(1, "_OutlinePower", 0.1f).OnComplete(()=>Pass2(m));
            }
        }
        public void Pass2(Material m)
        {
            m.DOFloat(3, "_OutlinePower", 0.2f).SetDelay(0.2f).OnComplete(()=>Pass3(m));
        }
        public void Pass3(Material m)
        {
            m.DOFloat(1, "_OutlinePower", 0.2f).SetDelay(0.2f).OnComplete(() => Pass4(m));
        }
        public void Pass4(Material m)
        {
            m.DOFloat(2, "_OutlinePower", 0.2f).SetDelay(0.2f);
            m.DOColor(Color.grey, "_RimColor", 0.2f).SetDelay(0.2f);
        }
        public void Anm_AddAP()
        {
            // A point is added only while a fighter is selected, its IsVirt() is true and budget
            // remains. For example, with AP 6 the budget is 2, so the third call does nothing.
            if (ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).selectedLW != null && ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).selectedLW.IsVirt() && apLeftToGive > 0)
            {
                apLeftToGive--;
                ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).selectedLW.GetGuide().battleProfile.AjouterAP(1);
            }
        }
        public void Anm_CallSoundBip()
        {
            ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.sonLyokoGuideBip);
        }
        public void Anm_CallSoundHand()
        {
            ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.reload);
        }
        public void Anm_CallSoundCharge()
        {
            ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.reloadCharge);
        }
        public void Anm_OnAnimEnds()
        {
            ProgramsF.GetAByOS<PrgWeaponReload>(OSTarget.SC).CloseWin();
        }
        public void Anm_StartEnumeration()
        {
            // Resetting the count to 0 makes each enumeration begin its readout at 000000.
            nbINT = 0;
            T_weaponReload.Start();
        }
        public void Anm_StopEnumeration()
        {
            T_weaponReload.Stop();
        }
        public void Update()
        {
            if (T_weaponReload.IncrementReach())
            {
                if (ammoValueTextField != null)
                {
                    // The count is zero-padded to six digits and rises by 111 for each reached
                    // increment: 000000, 000111, 000222. It stays put while the text field is
                    // missing.
                    ammoValueTextField.text = $"{(nbINT):000000}";
                    nbINT += 111;
                }
            }
        }
    }
}
