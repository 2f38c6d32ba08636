// A name with its code (a core's name and password pair).
namespace IFSCL.VirtualWorld
{
    public class NameAndCode
    {
        public string nom;
        public string code;

        public NameAndCode(string _nom, string _code)
        {
            nom = _nom;
            code = _code;
        }
    }
}
