/*
 * None = 0, then Discretion, Vitality and Inspiration = 3.
 */
namespace IFSCL.UI
{
    public enum AttributeType { None, Discretion, Vitality, Inspiration }
}
