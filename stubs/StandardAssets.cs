// Stand-in for Unity's Standard Assets as this game changed them: only the members the game's
// scripts call. Flight itself belongs to the engine and is not rebuilt.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class TiltInput : MonoBehaviour
    {
        public bool isUpDownEnable, isLeftRightEnable;
        public static bool isReadyForLevel1;
        public float centreAngleOffset; // added, in degrees, to the measured tilt: the held position reads 0

        public void resetTiltAngle_SidewayAxis() => centreAngleOffset = -Mathf.Atan2(Input.acceleration.z, -Input.acceleration.y) * Mathf.Rad2Deg;
        public void resetTiltAngle_ForwardAxis() => centreAngleOffset = -Mathf.Atan2(Input.acceleration.x, -Input.acceleration.y) * Mathf.Rad2Deg;
    }

    public class InputAxisScrollbar : MonoBehaviour
    {
        public float value;
        public void HandleInput(float value) => this.value = value;
    }
}

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
        public bool AirBrakes;
        public float m_PitchEffect = 1;
    }

    public class AeroplaneAudio : MonoBehaviour
    {
        public AudioClip m_EngineSound;

        public void play_Sound()
        {
            AudioSource source = GetComponent<AudioSource>();
            source.clip = m_EngineSound;
            source.Play();
        }
        public void stop_Sound() => GetComponent<AudioSource>().Stop();
    }
}

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        void LateUpdate()
        {
            if (target != null) transform.position = target.position;
        }
    }
}
