/*
 * Two agenda enums, one for time-marker kinds and one for activity types, each starting at none =
 * 0.
 */
using IFSCL.AbstractWorld;
using IFSCL.Database;
using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// The members on the last line continue the sequence after polymorphCanBeReused = 30, so
    /// lwFreed is 31 and xanaPossibleReattack is 35; appending at the end leaves all earlier values
    /// unchanged.
    /// </summary>
    public enum AgendaTimeMarkerType { none, xanaCanReattack, buildEnds, lwRecoverEnds, lwTiredEnds, lwExhaustedEnds, megascanRecompiled, rebootRecompiled, programInstalled, programBurned, hyperscanEnds, fenlerenRecompiled, overbikeRecompiled, overboardRecompiled, overwingRecompiled, guardianCanBeReused, lwXanafiedReuse, xanaCanReattackBefore, xanaCanReattackAfter, netcontrolRecompiled, xanaIsAttacking, scyphozoaCanBeReused, costumeExtrapolated, pocketMoneyReceived, kernelUpdated, dangerousSeaEnds, autoCodeLiberatorCreation, autoCodeEarthCreation, vpackExtraction, codeLiberatorRecompiled, polymorphCanBeReused,
        // Names AgendaTimeMarker and AgendaUnitSlot use, written from their callers (helper ui2).
        lwFreed, lwTiredBegins, lwExhaustedBegins, xanaPossibleAttack, xanaPossibleReattack}

    /// <summary>
    /// The blank line only groups members visually: mathExam continues at 12 after mathClass = 11,
    /// and medicalCheckup is 16.
    /// </summary>
    public enum AgendaActivityType
    {
        none, 
        classroom,
        schoolTrip,
        sportClass,
        scienceClass,
        detention,
        concert,
        civicClass,
        frenchClass,
        geographyClass,
        englishClass,
        mathClass,

        mathExam,
        scienceExam,
        englishExam,
        frenchExam,
        medicalCheckup,
    }
}
