// A stand-in for part of the Unity engine, not the engine: Input as the host feeds it, Cursor, the mouse
// messages, and Camera with an orthographic view: 800 x 600 pixels centred on the camera, 100 pixels a
// world unit, looking along its forward.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { E = 101 }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Input
    {
        static readonly bool[] down = new bool[2], up = new bool[2], held = new bool[2], pressNext = new bool[2], releaseNext = new bool[2];
        static readonly List<KeyCode> keys = new List<KeyCode>(), keysNext = new List<KeyCode>();
        static Vector3 move, moveNext;
        static GameObject mouseTarget;

        public static Vector3 mousePosition { get; private set; } = new Vector3(400, 300, 0);

        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetButtonDown(string buttonName) => down[Button(buttonName)];
        public static bool GetButtonUp(string buttonName) => up[Button(buttonName)];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        // This frame's mouse move in pixels times 0.1.
        public static float GetAxis(string axisName) =>
            axisName == "Mouse X" ? move.x * 0.1f : axisName == "Mouse Y" ? move.y * 0.1f : throw new ArgumentException("Input Axis " + axisName + " is not setup");

        static int Button(string buttonName) =>
            buttonName == "Fire1" ? 0 : buttonName == "Fire2" ? 1 : throw new ArgumentException("Input Button " + buttonName + " is not setup");

        internal static void MoveMouse(float x, float y)
        {
            moveNext += new Vector3(x, y, 0) - mousePosition;
            mousePosition = new Vector3(x, y, 0);
        }

        internal static void Press(int button) => pressNext[button] = true;
        internal static void Release(int button) => releaseNext[button] = true;
        internal static void PressKey(KeyCode key) => keysNext.Add(key);

        internal static void NextFrame()
        {
            move = moveNext;
            moveNext = Vector3.zero;
            for (int b = 0; b < 2; b++)
            {
                down[b] = pressNext[b];
                up[b] = releaseNext[b];
                held[b] = (held[b] || down[b]) && !up[b];
                pressNext[b] = releaseNext[b] = false;
            }
            keys.Clear();
            keys.AddRange(keysNext);
            keysNext.Clear();
        }

        // A left press sends OnMouseDown to the object under the mouse, then OnMouseDrag each frame it is held.
        // As in Unity, a collider on a body's child counts as the body's.
        internal static void SendMouseMessages()
        {
            if (down[0])
            {
                Camera cam = Camera.main;
                mouseTarget = null;
                if (cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out RaycastHit hit))
                {
                    mouseTarget = hit.collider.gameObject.GetComponentInParent<Rigidbody>()?.gameObject ?? hit.collider.gameObject;
                    PlayerLoop.SendAll(mouseTarget, "OnMouseDown", null);
                }
            }
            else if (held[0] && mouseTarget != null)
            {
                PlayerLoop.SendAll(mouseTarget, "OnMouseDrag", null);
            }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public class Camera : Behaviour
    {
        // The first enabled camera tagged MainCamera.
        public static Camera main => PlayerLoop.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + transform.right * ((position.x - 400) / 100) + transform.up * ((position.y - 300) / 100) + transform.forward * position.z;

        // Z is the depth along the camera's forward.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(400 + Vector3.Dot(d, transform.right) * 100, 300 + Vector3.Dot(d, transform.up) * 100, Vector3.Dot(d, transform.forward));
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
    }
}
