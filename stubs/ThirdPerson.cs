// Stand-in for the engine's standard-asset third-person character and its user control: a plain
// stand-in that holds the speed multiplier that AnimController sets. Nothing is moved.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public float m_MoveSpeedMultiplier = 1f;
    }

    public class ThirdPersonUserControl : MonoBehaviour { }
}
