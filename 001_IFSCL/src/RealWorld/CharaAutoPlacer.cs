/*
 * Placement marker storing filters for which characters may appear here: jobs, excluded and
 * allowed characters, days and time units. It also holds a default pose, an activity type, flags
 * and an optional preset asset. Start and TestSpawn have empty bodies, so the component only
 * carries data.
 */
using IFSCL.RealWorld.Inventory;
using System;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class CharaAutoPlacer : MonoBehaviour
    {
        public CharaAutoPlacerPreset preset;

        public CharacterJob[] authorizedCharacterJob = new CharacterJob[0];
        public CharacterBase[] excludedCharacterJob = new CharacterBase[0];
        [Tooltip("If empty, list won't be excluding any character")]
        public CharacterBase[] authorizedCharacter = new CharacterBase[0];
        public DayOfWeek[] authorizedDayOfWeek = new DayOfWeek[0];
        public TimeUnitType[] authorizedTimeUnitType = new TimeUnitType[0];

        public BaseAnimPauses defaultAnimPose;

        public AgendaActivityType activityType;
        public bool isNamelessNPC;

        public bool partOfTalkingGroup;

        void Start()
        {
        }

        void TestSpawn()
        {

        }

    }

}
