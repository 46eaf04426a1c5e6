// Small working replacement for the SuperLibrary toolkit, which can't be had here: only the
// members that CameraControl calls, written from how it calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SuperLibrary
{
    public static class SuperDebug
    {
        public static KeyValuePair<string, object> Info(string name, object value)
        {
            return new KeyValuePair<string, object>(name, value);
        }

        /// <summary>
        /// Writes the labelled values as one line.
        /// </summary>
        public static void Log4GUI(params KeyValuePair<string, object>[] infos)
        {
            Debug.Log(string.Join(", ", infos.Select(info => info.Key + ": " + info.Value)));
        }
    }
}

namespace SuperLibrary.ToolKit.Unity
{
    /// <summary>
    /// Moves of an object, queued with Let(...)...LaterProcess() and run in turn by Launch.
    /// </summary>
    public class Tween
    {
        public enum AxisType { All }
        public enum EaseType { Linear }

        private static readonly Dictionary<GameObject, List<Tween>> queued = new Dictionary<GameObject, List<Tween>>();
        private GameObject target;
        private Vector3 value;
        private float time;
        private bool valueIsTarget;

        public static Tween Let(GameObject target)
        {
            return new Tween { target = target };
        }

        public Tween PositionTo(AxisType axis, Vector3 value)
        {
            this.value = value;
            return this;
        }

        public Tween TakeTime(float seconds)
        {
            time = seconds;
            return this;
        }

        public Tween Ease(EaseType ease)
        {
            return this;
        }

        /// <summary>
        /// True: the value is where the move ends; false: an offset.
        /// </summary>
        public Tween ValueIsTarget(bool isTarget)
        {
            valueIsTarget = isTarget;
            return this;
        }

        public void LaterProcess()
        {
            if (!queued.ContainsKey(target)) queued[target] = new List<Tween>();
            queued[target].Add(this);
        }

        public static void Launch(GameObject target)
        {
            if (!queued.Remove(target, out List<Tween> tweens)) return;
            target.AddComponent<Player>().StartCoroutine(Run(tweens));
        }

        private static IEnumerator Run(List<Tween> tweens)
        {
            foreach (Tween tween in tweens)
            {
                Transform moved = tween.target.transform;
                Vector3 from = moved.position;
                Vector3 to = tween.valueIsTarget ? tween.value : from + tween.value;
                for (float elapsed = 0; elapsed < tween.time; )
                {
                    elapsed += Time.deltaTime;
                    moved.position = from + (to - from) * Math.Min(1, elapsed / tween.time);
                    yield return null;
                }
                moved.position = to;
            }
        }

        private class Player : MonoBehaviour
        {
        }
    }
}
