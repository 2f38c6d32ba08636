/*
 * Research subjects in declared order, none = 0 to warriorPrincess = 16; moving a member changes
 * the integer of every later subject.
 */
namespace IFSCL.Programs
{
    public enum ResearchSubjectID
    {
        none,
        kadicAcademy,
        billancourtFactory,
        meteore,
        hermitage,
        subdigitals,
        monoscan,
        autobus,
        train,
        fighterJet,
        powerGrid,
        marabounta,
        taldalorHopper,
        satellite,
        billancourtWoods,
        whatIsThis,
        warriorPrincess
    }
}
