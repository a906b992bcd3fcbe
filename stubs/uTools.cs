// Stand-in for the uTools tween package: the tweens the game's scripts touch, without animating.
using UnityEngine;

namespace uTools
{
    public class uTweenScale : MonoBehaviour
    {
    }

    public class uTweenAlpha : MonoBehaviour
    {
        public float factor = 0.0f;

        // Puts the tween back to its start.
        public void ResetPosition()
        {
            factor = 0.0f;
        }
    }
}
