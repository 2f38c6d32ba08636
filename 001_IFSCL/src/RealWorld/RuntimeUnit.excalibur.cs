/*
 * Defines a RealUnit kind created from a character alone, with no night location. Its virtual
 * hooks by default all teleport it through RealTeleport_LocOrBuffer to randomLocationRemember. The
 * constructor sets character, fixes place_AtNight to none and fetches the translated name. The
 * hooks read randomLocationRemember only when called. The hook behaviour matches RegularUnit, but
 * there is no way to pass a night location.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RuntimeUnit : RealUnit
    {
        /// <summary>
        /// This default hook teleports the unit to randomLocationRemember, and a subclass can
        /// override it alone.
        /// </summary>
        public virtual void __BB_OBFUSCATOR_12()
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

        public virtual void __BB_OBFUSCATOR_13()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_5()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_23()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_0()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// Overrides the RealUnit member with the same teleport the other hooks use.
        /// </summary>
        public override void Reposition_fromFENLEREN()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_20()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_16()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_10()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_8()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_3()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_18()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_15()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_24()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_14()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_1()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_21()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_6()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_4()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_19()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_2()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// This constructor never takes a night location, so place_AtNight always starts as
        /// LocationProperty.none.
        /// </summary>
        public RuntimeUnit(CharacterBase NOM)
        {
            character = NOM;
            place_AtNight = LocationProperty.none;
            // Reads the field assigned just above, so the assignment of character must stay before
            // this lookup.
            nomTraduit = MSG.GetCharacter(character.ToString());
        }

        public virtual void __BB_OBFUSCATOR_17()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        public virtual void __BB_OBFUSCATOR_9()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }

        /// <summary>
        /// Like the hooks above, it passes no location of its own, so the result depends only on
        /// randomLocationRemember at call time.
        /// </summary>
        public virtual void __BB_OBFUSCATOR_22()
        {
            RealTeleport_LocOrBuffer(randomLocationRemember);
        }
    }
}
