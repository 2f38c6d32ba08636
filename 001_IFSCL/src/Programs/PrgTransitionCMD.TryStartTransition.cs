namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// Always returns true, whether the tower data was handed over, a warning was shown or an
        /// error line was written, so the return value cannot tell a caller which branch ran.
        /// </summary>
        private static bool TryStartTransition(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.TransitionData a)
        {
            if (prg.IsOpen())
            {
                // Without a scanned tower nothing goes to the transition; only a translated
                // warning with the window name is shown.
                if (prg.GetScannedTower() != null)
                {
                    //le systeme tente d'envoyer les info utiles pour pouvoir lancer la sequence d'animation (transition hologramme avec donné des secteur et des tour)
                    a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower().GetDisplayableID_perSector());
                }
                else
                {
                    PrgAnomaly.ShowMessage(MSG.GetWord(")").Replace("game_restartChapter", MSG.GetWindowTitleName(windowTitleName)), "Sequences/HoloscanSystem", OSTarget.Lab);
                }
            }
            else
            {
                MSG.AffMultiple("ieOverride in list is NULL " + MSG.GetWord("[") + MSG.GetWord("DeviceType") + "Camera_Strategic" + MSG.GetWindowTitleName(windowTitleName), OSTarget.Unity, MSGcolor.blue);
            }

            return true;
        }
    }
}
