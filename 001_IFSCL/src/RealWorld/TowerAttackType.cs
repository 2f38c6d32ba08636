/*
 * Lists the kinds of tower attack in one enum. Each member takes the next integer after the one
 * before it, starting at NONE = 0, which is also the value an unset field holds.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public enum TowerAttackType
    {
        NONE,
        SwarmXanatif,
        HumanXanatif,
        ObjectXanatif,
        RailwayAccident,
        MIB,
        Teacher,
        Student,
        Criminal,
        Crows,
        Rats,
        Wolf,
        Hornets,
        Meteor,
        NuclearOverload,
        ElectricSphere,
        WeatherDisaster,
        SamuraiArmor,
        FactoryRobot,
        MovieRobot,
        Kiwi2,
        SuicideAutobus,
        FighterJet,
        SatLazer,
        DestabilizeHealth,
        PrologueAtk,
        BeastXanatif,
        Boar,
        ReplikaTranslateEnemies,
    }
}
