// The sheets of the game's texts that a text can be looked up in (see TranslateText).
namespace IFSCL
{
    public enum TranslationSheet
    {
        optionName,
    }
}
