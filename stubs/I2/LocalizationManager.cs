// Stand-in for I2 Localization's I2.Loc.LocalizationManager: keeps the chosen language (the game's texts come from
// its own translation tables).
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }
}
