/*
 * Defines a RealUnit kind built from a character and an optional night location. Its virtual hooks
 * by default all send the unit through RealTeleport_LocOrBuffer to randomLocationRemember. The
 * constructor fills character, place_AtNight and the translated name nomTraduit. The hooks read
 * the inherited randomLocationRemember only when called, so each one puts the unit wherever that
 * field points at that moment. A subclass can override single hooks to replace this default.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RegularUnit : RealUnit
    {
        /// <summary>
        /// This default hook returns the unit to randomLocationRemember, and a subclass can
        /// override it to give this case its own placement.
        /// </summary>
        public virtual void __BB_OBFUSCATOR_12()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_25()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// _place_AtNight defaults to LocationProperty.none, so a caller giving only the character
        /// gets a unit with no night location.
        /// </summary>
        public RegularUnit(CharacterBase _chara, LocationProperty _place_AtNight = LocationProperty.none)
        {
            character = _chara;
            place_AtNight = _place_AtNight;
            // The name is looked up by the character's string form. It is taken from the argument
            // rather than the field, though both hold the same value here.
            nomTraduit = MSG.GetCharacter(_chara.ToString());
        }

        public virtual void __BB_OBFUSCATOR_23()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_8()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_1()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_2()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_4()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_15()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_18()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_6()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_24()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_17()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_5()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// Overrides the RealUnit member, and for this unit kind it resolves to the same teleport
        /// as the other hooks.
        /// </summary>
        public override void Reposition_fromFENLEREN()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_22()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_16()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_26()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// Because the target is read at call time, two hooks called in a row with no change to
        /// randomLocationRemember put the unit in the same place.
        /// </summary>
        public virtual void __BB_OBFUSCATOR_19()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_11()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_7()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_21()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_9()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_13()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_10()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_0()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_3()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_14()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// Like the hooks above, it passes no location of its own, so placement depends entirely on
        /// randomLocationRemember.
        /// </summary>
        public virtual void __BB_OBFUSCATOR_20()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }
    }
}
