using UnityEngine;
using IFSCL.Core;
using IFSCL.Runtime;
using IFSCL.Core.APIBinding;
using GazeSystem;
using static IFSCL.Core.RuntimeUtility;

namespace IFSCL{
    public partial class CommandsOther : MonoBehaviour{
        
    }
}
