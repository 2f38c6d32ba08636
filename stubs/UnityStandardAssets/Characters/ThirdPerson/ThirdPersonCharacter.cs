// Stand-in for Unity Standard Assets' UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter (with the game's extra
// fields): keeps its tuning values; Move turns the object toward the move and steps it along, without animation or physics.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public float m_MovingTurnSpeed = 360f;
        public float m_StationaryTurnSpeed = 180f;
        public float m_JumpPower = 12f;
        public float m_GravityMultiplier = 2f;
        public float m_MoveSpeedMultiplier = 1f;
        public float m_GroundCheckDistance = 0.1f;

        public bool useRigidBody;
        public bool applyRotation = true;
        public ConstantForce aConstantForce;
        public float transferedVelocity;

        /// <summary>The last move asked for (world space, length at most 1).</summary>
        public Vector3 lastMove { get; private set; }

        public void Move(Vector3 move, bool crouch, bool jump)
        {
            if (move.magnitude > 1f)
            {
                move.Normalize();
            }
            lastMove = move;
            if (move == Vector3.zero)
            {
                return;
            }
            if (applyRotation)
            {
                Vector3 flat = new Vector3(move.x, 0f, move.z);
                if (flat != Vector3.zero)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat),
                        m_MovingTurnSpeed * Time.deltaTime);
                }
            }
            transform.position += move * (m_MoveSpeedMultiplier * Time.deltaTime);
        }
    }
}
