// The game's TypeMenu values, as the code names them.
namespace IFSCL
{
    public enum TypeMenu
    {
        principal,
        maze,
        secondaireD,
        secondaire,
    }
}
