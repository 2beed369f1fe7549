// A plain stand-in for Unity's Standard Assets, not the assets: a character that walks straight to its
// target, and an input axis that the host sets in place of the on-screen joystick.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class AICharacterControl : MonoBehaviour
    {
        const float Speed = 2;
        public Transform target;

        void Update()
        {
            if (target == null) return;
            var way = target.position - transform.position;
            float step = Speed * Time.deltaTime;
            transform.position = way.sqrMagnitude <= step * step
                ? target.position
                : transform.position + way * (step / (float)Math.Sqrt(way.sqrMagnitude));
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;

        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
