/*
 * ScriptableObject with the same filter, pose and talking-group fields as CharaAutoPlacer, minus
 * days of week, activity type and the nameless flag. One asset can be referenced by several
 * placers.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class CharaAutoPlacerPreset : ScriptableObject
    {
        public CharacterJob[] authorizedCharacterJob = new CharacterJob[0];
        public CharacterBase[] excludedCharacterJob = new CharacterBase[0];
        [Tooltip("If empty, list won't be excluding any character")]
        public CharacterBase[] authorizedCharacter = new CharacterBase[0];
        public TimeUnitType[] authorizedTimeUnitType = new TimeUnitType[0];

        public BaseAnimPauses defaultAnimPose;

        public bool partOfTalkingGroup;
    }
}
