/*
 * Declares a plain class, not a component, with no members.
 */
namespace IFSCL {
public class PhotonPlayer {
}
}
