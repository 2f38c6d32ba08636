/*
 * Adds effect components to objects that have a SpriteRenderer or an Image and steps EngineLoop
 * frames. The first frame gives the renderer a material built from the effect's shader. While
 * ActiveUpdate is on, each frame copies the effect's settings into the material; CallUpdate copies
 * them once on demand. A ForceMaterial, when given, is driven instead, and clearing it brings back
 * a built material. Shadow settings, disabling, and the wrapping of animated time are checked as
 * well.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // A sprite effect (part 002) builds its material from its shader at start, then pushes its
    // settings into it each frame while ActiveUpdate is on, and on CallUpdate.
    public class SpriteEffectsTests
    {
        public SpriteEffectsTests()
        {
            // Each test starts from an empty engine loop.
            EngineLoop.Reset();
        }

        [Fact]
        public void AnEffectOnASpriteRendererDrivesItsMaterial()
        {
            var go = new GameObject("Sprite");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_NoiseAnimated>();
            // The material is built on the first frame, not when the component is added.
            EngineLoop.Frame();
            Assert.Equal("2DxFX/Standard/NoiseAnimated", sprite.sharedMaterial.shader.name);

            effect._Alpha = 0.25f;
            EngineLoop.Frame();
            // The material holds 1 - _Alpha: setting 0.25 gives 0.75.
            Assert.Equal(0.75f, sprite.sharedMaterial.GetFloat("_Alpha"));

            // With ActiveUpdate off, frames no longer copy settings, so 0.75 stays until
            // CallUpdate copies 0.5.
            effect.ActiveUpdate = false;
            effect._Alpha = 0.5f;
            EngineLoop.Frame();
            Assert.Equal(0.75f, sprite.sharedMaterial.GetFloat("_Alpha"));
            effect.CallUpdate();
            Assert.Equal(0.5f, sprite.sharedMaterial.GetFloat("_Alpha"));
        }

        [Fact]
        public void AnEffectUsesTheForceMaterialItIsGiven()
        {
            var go = new GameObject("Sprite");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_NoiseAnimated>();
            var forced = new Material(Shader.Find("Sprites/Default"));
            // Set before the first frame, so the effect drives this material and swaps its shader,
            // instead of building its own.
            effect.ForceMaterial = forced;
            EngineLoop.Frame();
            Assert.Same(forced, sprite.sharedMaterial);
            Assert.Equal("2DxFX/Standard/NoiseAnimated", forced.shader.name);
        }

        [Fact]
        public void AnEffectOnAnImageDrivesItsMaterial()
        {
            var go = new GameObject("Image");
            var image = go.AddComponent<Image>();
            var effect = go.AddComponent<_2dxFX_AL_GrayScale>();
            EngineLoop.Frame();
            Assert.Equal("2DxFX/AL/GrayScale", image.material.shader.name);
            // Here _Alpha drives the material's _Speed in the opposite direction: lowering _Alpha
            // by 0.5 raises _Speed by 0.5, compared to 3 decimal places.
            float start = image.material.GetFloat("_Speed");

            effect._Alpha -= 0.5f;
            EngineLoop.Frame();
            Assert.Equal(start + 0.5f, image.material.GetFloat("_Speed"), 3);

            effect.ActiveUpdate = false;
            effect._Alpha -= 0.5f;
            EngineLoop.Frame();
            Assert.Equal(start + 0.5f, image.material.GetFloat("_Speed"), 3);
            effect.CallUpdate();
            Assert.Equal(start + 1f, image.material.GetFloat("_Speed"), 3);
        }

        [Fact]
        public void AnAnimatedEffectMovesItsTimeFromFrameToFrame()
        {
            var go = new GameObject("Plasma");
            go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_PlasmaRainbow>();
            // _TimeX is read by reflection, whether it is public or not.
            FieldInfo time = typeof(_2dxFX_AL_PlasmaRainbow).GetField("_TimeX", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            EngineLoop.Frame();
            float first = (float)time.GetValue(effect);
            EngineLoop.Frame();
            float second = (float)time.GetValue(effect);
            EngineLoop.Frame();
            Assert.True(second > first);
            Assert.True((float)time.GetValue(effect) > second);
        }

        [Fact]
        public void AColorEffectCastsTheShadowsItsSettingsAskFor()
        {
            var go = new GameObject("Continent");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_Color>();
            // ActiveUpdate is off, yet the first frame still applies the shadow settings: the
            // sprite casts shadows but does not receive them.
            effect.ActiveUpdate = false;
            EngineLoop.Frame();
            Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.On, sprite.shadowCastingMode);
            Assert.False(sprite.receiveShadows);

            effect.AddShadow = false;
            effect.CallUpdate();
            Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, sprite.shadowCastingMode);
            Assert.False(sprite.receiveShadows);
        }

        [Fact]
        public void DisablingAColorEffectGivesTheSpriteItsDefaultMaterialBack()
        {
            var go = new GameObject("Continent");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_Color>();
            EngineLoop.Frame();
            Assert.Equal("2DxFX/AL/Color", sprite.sharedMaterial.shader.name);

            // Disabling the effect puts back a Sprites/Default material at once, without a frame.
            effect.enabled = false;
            Assert.Equal("Sprites/Default", sprite.sharedMaterial.shader.name);
        }

        [Fact]
        public void AGoldenEffectBuildsItsOwnMaterialOnceTheForcedOneIsCleared()
        {
            var go = new GameObject("Sprite");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_GoldenFX>();
            var forced = new Material(Shader.Find("Sprites/Default"));
            effect.ForceMaterial = forced;
            EngineLoop.Frame();
            Assert.Same(forced, sprite.sharedMaterial);

            // Once the forced material is cleared, the next frame builds a new material with the
            // effect's own shader.
            effect.ForceMaterial = null;
            EngineLoop.Frame();
            Assert.NotSame(forced, sprite.sharedMaterial);
            Assert.Equal("2DxFX/AL/GoldenFX", sprite.sharedMaterial.shader.name);
        }

        [Fact]
        public void AnEffectCastsAndReceivesShadowsAsItsSettingsAsk()
        {
            var go = new GameObject("Sprite");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_HSV>();
            effect.ReceivedShadow = true;
            EngineLoop.Frame();
            Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.On, sprite.shadowCastingMode);
            Assert.True(sprite.receiveShadows);

            // Turning AddShadow off stops both casting and receiving, even though ReceivedShadow
            // is still true.
            effect.AddShadow = false;
            EngineLoop.Frame();
            Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, sprite.shadowCastingMode);
            Assert.False(sprite.receiveShadows);
        }

        [Fact]
        public void AnEffectTakesItsOwnMaterialBackWhenTheForceMaterialIsCleared()
        {
            var go = new GameObject("Sprite");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_HSV>();
            var forced = new Material(Shader.Find("Sprites/Default"));
            effect.ForceMaterial = forced;
            EngineLoop.Frame();
            Assert.Same(forced, sprite.sharedMaterial);

            effect.ForceMaterial = null;
            EngineLoop.Frame();
            Assert.NotSame(forced, sprite.sharedMaterial);
            Assert.Equal("2DxFX/AL/HSV", sprite.sharedMaterial.shader.name);
        }

        [Fact]
        public void AHologramOnAnImageKeepsAnimatingOnceItsTimeWraps()
        {
            var go = new GameObject("Image");
            var image = go.AddComponent<Image>();
            var effect = go.AddComponent<_2dxFX_AL_Hologram>();
            effect.Speed = 3f;
            // 60 seconds at speed 3 take the effect's time past its wrap at 176.
            for (int i = 0; i < 3600; i++)
            {
                EngineLoop.Frame();
            }
            // After the wrap, the material's _SrcBlend value must still rise from one frame to the
            // next.
            float before = image.material.GetFloat("_SrcBlend");
            EngineLoop.Frame();
            Assert.True(image.material.GetFloat("_SrcBlend") > before);
        }

        [Fact]
        public void AHologramWrapsItsTimeAndKeepsMoving()
        {
            var go = new GameObject("Hologram");
            go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_Hologram2>();
            // At speed 600 the time wraps within a few frames. Every value must stay within 0 to
            // 27 and differ from the previous frame's.
            effect.Speed = 600f;
            FieldInfo time = typeof(_2dxFX_AL_Hologram2).GetField("_TimeX", BindingFlags.Instance | BindingFlags.NonPublic);
            float last = -1f;
            for (int i = 0; i < 10; i++)
            {
                EngineLoop.Frame();
                float now = (float)time.GetValue(effect);
                Assert.InRange(now, 0f, 27f);
                Assert.NotEqual(last, now);
                last = now;
            }
        }

        [Fact]
        public void AMetalEffectLetsItsSpriteReceiveShadowsWhenAsked()
        {
            var go = new GameObject("Metal");
            var sprite = go.AddComponent<SpriteRenderer>();
            // The renderer starts with its own Sprites/Default material before the effect is
            // added.
            sprite.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
            var effect = go.AddComponent<_2dxFX_AL_MetalFX>();
            effect.ReceivedShadow = true;
            EngineLoop.Frame();
            Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.On, sprite.shadowCastingMode);
            Assert.True(sprite.receiveShadows);
        }

        [Fact]
        public void AMetalEffectDrivesTheForceMaterialItIsGiven()
        {
            var go = new GameObject("Metal");
            var sprite = go.AddComponent<SpriteRenderer>();
            sprite.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
            var effect = go.AddComponent<_2dxFX_AL_MetalFX>();
            var forced = new Material(Shader.Find("Sprites/Default"));
            effect.ForceMaterial = forced;
            // The Metal setting ends up as _DstBlend on the forced material: 2.5 in, 2.5 out.
            effect.Metal = 2.5f;
            EngineLoop.Frame();
            Assert.Same(forced, sprite.sharedMaterial);
            Assert.Equal(2.5f, forced.GetFloat("_DstBlend"));
        }

        [Fact]
        public void AnImageGetsAnEffectMaterialAgainWhenTheForceMaterialIsCleared()
        {
            var go = new GameObject("Image");
            var image = go.AddComponent<Image>();
            var effect = go.AddComponent<_2dxFX_NoiseAnimated>();
            var forced = new Material(Shader.Find("Sprites/Default"));
            // The forced material is given only after the first frame, once the image already has
            // a built material.
            EngineLoop.Frame();
            effect.ForceMaterial = forced;
            EngineLoop.Frame();
            Assert.Same(forced, image.material);

            effect.ForceMaterial = null;
            EngineLoop.Frame();
            Assert.NotSame(forced, image.material);
            Assert.Equal("2DxFX/Standard/NoiseAnimated", image.material.shader.name);
        }

        [Fact]
        public void AnEffectKeepsItsMaterialFromFrameToFrame()
        {
            var go = new GameObject("Sprite");
            var sprite = go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_PixelDie>();
            // With ActiveUpdate off, the second frame must keep the same material instance and not
            // build a new one.
            effect.ActiveUpdate = false;
            EngineLoop.Frame();
            Material first = sprite.sharedMaterial;
            EngineLoop.Frame();
            Assert.NotNull(first);
            Assert.Same(first, sprite.sharedMaterial);
        }

        [Fact]
        public void AnAnimatedEffectKeepsMovingPastItsTimeLimit()
        {
            var go = new GameObject("Plasma");
            go.AddComponent<SpriteRenderer>();
            var effect = go.AddComponent<_2dxFX_AL_PlasmaRainbow>();
            FieldInfo time = typeof(_2dxFX_AL_PlasmaRainbow).GetField("_TimeX", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            effect.Speed = 3f;
            // A time scale of 100 makes 200 frames cover a long span of effect time. It is set
            // back to 1 before the assertion, so a failing test does not leave it raised for the
            // other tests.
            Time.timeScale = 100f;
            for (int i = 0; i < 200; i++)
            {
                EngineLoop.Frame();
            }
            float first = (float)time.GetValue(effect);
            EngineLoop.Frame();
            float second = (float)time.GetValue(effect);
            Time.timeScale = 1f;
            Assert.True(second > first);
        }
    }
}
