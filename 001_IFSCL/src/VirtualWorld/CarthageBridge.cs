namespace IFSCL.VirtualWorld
{
    using UnityEngine;

    /// <summary>
    /// Gameplay script to inform about bridges and exit
    /// </summary>
    public class CarthageBridge : MonoBehaviour
    {
        public CarthageBridgeType bridgeType;

        /// <summary>
        /// bridges have an exit
        /// </summary>
        public Transform exit;

        /// <summary>
        /// this one initialize with the VarG Carthage Param
        /// </summary>
        public static CarthageBridge towerRoomBridge;

        /// <summary>
        /// this one initialize with the VarG Carthage Param
        /// </summary>
        public static CarthageBridge arenaRoomBridge;       
        
        /// <summary>
        /// this one initialize with the VarG Carthage Param
        /// </summary>
        public static CarthageBridge keyRoomBridge;       
        
        /// <summary>
        /// this one initialize with the VarG Carthage Param
        /// </summary>
        public static CarthageBridge elevatorGarageRoomBridge;       
        
        /// <summary>
        /// this one initialize with the VarG Carthage Param
        /// </summary>
        public static CarthageBridge elevatorDomeRoomBridge;

        void Awake()
        {
            // Every bridge is deactivated at startup except the one already registered as the
            // tower bridge or the object named "carthageBridge_tower", so only the tower bridge is
            // visible until EnableBridges(true) runs.
            if (this != towerRoomBridge && name != "carthageBridge_tower") gameObject.SetActive(false);
            
            // The key room bridge gets moved at runtime by SetKeyRoomBridge_Position, so a static
            // flag on it would break that movement in a build.
            if (bridgeType == CarthageBridgeType.keyRoom && gameObject.isStatic) 
                            { 
                                MSG.AffCriticalInfo("key room should not be flagged as static, it will move in editor but not in build");
                            }
        }

        public static void EnableBridges(bool onOff)
        {
            Debug.Log("EnableBridges: " + onOff.ToString());

            // This loop also fills the static role fields, so the other static methods depend on
            // it having run at least once. If two bridges share a type, the later one in the list
            // wins.
            foreach (CarthageBridge bridge in VarG.carthageParam.bridges)
            {
                switch (bridge.bridgeType)
                {
                    case CarthageBridgeType.keyRoom:
                        keyRoomBridge = bridge;
                        break;

                    case CarthageBridgeType.tower:
                        towerRoomBridge = bridge;
                        break;

                    case CarthageBridgeType.arena:
                        arenaRoomBridge = bridge;
                        break;

                    case CarthageBridgeType.elevatorDome:
                        elevatorDomeRoomBridge = bridge;
                        break;

                    case CarthageBridgeType.elevatorGarage:
                        elevatorGarageRoomBridge = bridge;
                        break;
                }
                if (onOff)
                {
                    // The key room bridge is never switched on here; it only appears through
                    // SetKeyRoomBridge_Position.
                    if (bridge.bridgeType != CarthageBridgeType.keyRoom) bridge.gameObject.SetActive(true);
                }
                else
                {
                    // Switching off never hides the tower bridge.
                    if (bridge != towerRoomBridge) bridge.gameObject.SetActive(false);
                }
            }
        }

        public static void SetKeyRoomBridge_Position(Vector3 newPosition)
        {
            Debug.Log("KeyRoomBridge_SetPosition");
            // This throws if EnableBridges has never run or the list held no keyRoom bridge.
            keyRoomBridge.transform.position = newPosition;
            keyRoomBridge.gameObject.SetActive(true);
        }

        public static void TryEraseKeyRoomBridge()
        {
            Debug.Log("KeyRoomBridge_TryErase");
            // The bridge is hidden only while nobody is inside the key room.
            if (keyRoomBridge.gameObject.activeSelf
               && !LyokoGuerrierUtils.IsThereInKeyRoom())
            {
                keyRoomBridge.gameObject.SetActive(false);
            }
        }
    }
}
