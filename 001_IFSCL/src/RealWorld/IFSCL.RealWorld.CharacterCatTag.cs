/*
 * No none member, so Student5e = 0 is the default value.
 */
namespace IFSCL.RealWorld
{
    public enum CharacterCatTag { Student5e, Student4e, Student3e, kadicTeacher }
}
