// Stand-ins for the three Unity Standard Assets classes that src/ uses: fields only, which the
// game's code sets.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCam : MonoBehaviour
    {
        public static float m_TiltAngle, m_LookAngle;
        public float m_TurnSpeed = 1.5f;
    }
}

namespace UnityStandardAssets.Utility
{
    public class SimpleMouseRotator : MonoBehaviour
    {
        public static Vector3 m_TargetAngles;
        public Quaternion m_OriginalRotation;
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        public AudioClip m_JumpSound, m_LandSound;
        public float m_JumpSpeed;
    }
}
