using UnityEngine;

namespace IFSCL{
    public partial class CommandsOther : MonoBehaviour{
        
    }
}
