/*
 * Drives the 3D reload screen for the reload program aimed at the SC target. On Show it sets the
 * targeted fighter's card colour, icon and model, and works out how much AP can be refilled up to
 * 8. The "ammoLwReload" animation then calls the Anm_ methods as events. Anm_AddAP grants one AP
 * per call until that budget runs out. The enumeration methods start and stop a timer that drives
 * a rising six-digit counter in Update, and Anm_OnAnimEnds closes the program window. Anm_Green
 * chains outline tweens through Pass2 to Pass4 on the materials in mats, which SwapLw puts on the
 * head and body meshes.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.AbstractWorld
{
    public class ReloadLw3D : Camera3D_Manager
    {
        /// <summary>
        /// Update advances the counter each time IncrementReach reports true; Anm_StartEnumeration
        /// and Anm_StopEnumeration start and stop it.
        /// </summary>
        public readonly MainTimer timer = new MainTimer(2f);
        /// <summary>
        /// Set in Awake, so it refers to the most recently awakened instance.
        /// </summary>
        public static ReloadLw3D Instance;
        /// <summary>
        /// SwapLw uses mats[0] for head meshes and mats[1] for body meshes, so at least two entries
        /// are needed.
        /// </summary>
        public Material[] mats;
        public LG_3dSwap lgSwapper;
        public Text ammoValueTextField;
        /// <summary>
        /// Counter value shown in the ammo text; reset to 0 whenever the enumeration starts.
        /// </summary>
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
        /// <summary>
        /// Remaining AP that Anm_AddAP may still add; recomputed on every Show.
        /// </summary>
        public int apLeftToGive;

        public override void Awake()
        {
            Instance = this;
            Hide(direct: true);
        }

        public override void Show(bool direct = false)
        {
            gameObject.SetActive(true);
            // Shows the fighter that the reload program targets.
            var target = ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).lg;
            // With no target, the card and model fall back to Odd.
            SwapLw(target != null ? target.character : CharacterBase.odd);
            // A fighter with 5 AP gets 3 to give, and no target gives 0. Above 8 AP the value goes
            // negative, and the check in Anm_AddAP then grants nothing.
            apLeftToGive = target != null ? 8 - target.GetGuide(true).battleProfile.AP : 0;

            // Restarting at normalized time 0 replays every animation event from the beginning on
            // each Show.
            animator.Play("ammoLwReload", -1, 0f);
        }

        public void Anm_AddAP()
        {
            // The target is fetched again on each event, and AP is only added when it exists and
            // IsVirt reports true.
            if (ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).lg != null && ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).lg.IsVirt())
            {
                if (apLeftToGive > 0)
                {
                    apLeftToGive--;
                    ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).lg.GetGuide(true).battleProfile.AjouterAP(1);
                }
            }
        }

        public void Anm_OnAnimEnds()
        {
            // Called as the final animation event, so the window closes when the clip finishes.
            ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).CloseWin(false);
        }

        public void Anm_CallSoundBip()
        {
            ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.sonLyokoGuideBip);
        }

        public void Anm_CallSoundHand()
        {
            ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.reload);
        }

        public void Anm_CallSoundCharge()
        {
            ProgramsF.GetAByOS<PrgReloadLw>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.reloadCharge);
        }

        public void Anm_StartEnumeration()
        {
            nbINT = 0;
            timer.Start();
        }

        public void Anm_StopEnumeration()
        {
            timer.Stop();
        }

        public void Update()
        {
            if (timer.IncrementReach())
            {
                if (ammoValueTextField != null)
                {
                    // Written before the increment, so the first tick shows 000000, then 000111,
                    // 000222 and so on; the counter does not advance while the text field is null.
                    ammoValueTextField.text = string.Format("{0:000000}", nbINT);
                    nbINT += 111;
                }
            }
        }

        public void Anm_Green()
        {
            foreach (Material m in mats)
            {
                // Each material starts at outline 2 with a grey rim, then tweens to green and
                // outline 1 over 0.1. Each material's own completion starts its Pass2.
                m.SetFloat("_OutlinePower", 2f);
                m.SetColor("_RimColor", Color.grey);
                m.DOColor(greenColor, "_RimColor", 0.1f);
                m.DOFloat(1f, "_OutlinePower", 0.1f).OnComplete(delegate
                {
                    Pass2(m);
                });
            }
        }

        public void Pass2(Material m)
        {
            // Pass2 to Pass4 each wait 0.2 and tween over 0.2, taking the outline to 3, then 1,
            // then back to 2 with the rim returning to grey.
            DOTween.To(() => m.GetFloat("_OutlinePower"), delegate (float x)
            {
               m.SetFloat("_OutlinePower", x);
            }, 3f, 0.2f).SetDelay(0.2f).OnComplete(delegate
            {
                Pass3(m);
            });
        }

        public void Pass3(Material m)
        {
            DOTween.To(() => m.GetFloat("_OutlinePower"), delegate (float x)
            {
               m.SetFloat("_OutlinePower", x);
            }, 1f, 0.2f).SetDelay(0.2f).OnComplete(delegate
            {
                Pass4(m);
            });
        }

        public void Pass4(Material m)
        {
            DOTween.To(() => m.GetFloat("_OutlinePower"), delegate (float x)
            {
               m.SetFloat("_OutlinePower", x);
            }, 2f, 0.2f).SetDelay(0.2f);
            DOTween.To(() => m.GetColor("_RimColor"), delegate (Color x)
            {
               m.SetColor("_RimColor", x);
            }, Color.grey, 0.2f).SetDelay(0.2f);
        }

        public void Setup(Color32 cardColor, Sprite _cardIcon)
        {
            card.color = cardColor;
            cardIcon.overrideSprite = _cardIcon;
            // Each setup resets contrast to 0; Anm_SetMat2 later raises it to 1.
            Anm_SetMat1();
        }

        public void Anm_SetMat1()
        {
            foreach (Material m in mats)
            {
                m.SetFloat("_Contrast", 0f);
            }
        }

        public void Anm_SetMat2()
        {
            foreach (Material m in mats)
            {
                m.SetFloat("_Contrast", 1f);
            }
        }

        public void SwapLw(CharacterBase _chara)
        {
            // Characters not listed keep the previous card colour and icon, but their model is
            // still swapped below.
            switch (_chara)
            {
                case CharacterBase.odd:
                    Setup(CardColor_Odd, CardIcon_Odd);
                    break;
                case CharacterBase.ulrich:
                    Setup(CardColor_Ulrich, CardIcon_Ulrich);
                    break;
                case CharacterBase.yumi:
                    Setup(CardColor_Yumi, CardIcon_Yumi);
                    break;
                case CharacterBase.aelita:
                    Setup(CardColor_Aelita, CardIcon_Aelita);
                    break;
                case CharacterBase.william:
                    Setup(CardColor_William, CardIcon_William);
                    break;
            }
            lgSwapper.SetCharacterModel(_chara, LyokoGuerrier.GetByCharacter(_chara).GetLyokoCostumeType(), null, null);
            bool flag = false;
            Transform[] createdChildren = lgSwapper.createdChildren.ToArray();

            foreach (var c in createdChildren)
            {
                var t = c.GetComponent<SkinnedMeshRenderer>();
                if (t != null)
                {
                    if (t.name.ToLower().Contains("head"))
                    {
                        // The mesh's own _Texture is copied into the shared material's _BaseTex
                        // before replacing it, so the model keeps its texture while using the
                        // reload materials. The name match is a case-insensitive substring test.
                        mats[0].SetTexture("_BaseTex", t.sharedMaterial.GetTexture("_Texture"));
                        t.sharedMaterial = mats[0];
                        flag = true;
                    }

                    if (t.name.ToLower().Contains("body"))
                    {
                        mats[1].SetTexture("_BaseTex", t.sharedMaterial.GetTexture("_Texture"));
                        t.sharedMaterial = mats[1];
                        flag = true;
                    }
                }

                switch (c.gameObject.name)
                {
                    // For these rig objects, the Animator on their parent is disabled and the
                    // object itself is hidden.
                    case "mixamorig:Hips":
                    case "mixamorig_Hips":
                    case "QuickRigCharacter_Reference":
                        Animator component = c.parent.gameObject.GetComponent<Animator>();
                        if (component != null)
                        {
                            component.enabled = false;
                        }
                        c.gameObject.SetActive(false);
                        break;
                }
            }
            // Reached when no created child had a mesh whose name contained head or body.
            if (!flag)
            {
                Debug.LogWarning("no SkinnedMeshRenderer found");
            }
        }
    }
}
