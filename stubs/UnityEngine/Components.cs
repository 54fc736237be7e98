// Stand-in for the Unity engine, which can't be had here: physics without simulation, and plain
// lights, cameras, renderers, sound and animation that only keep their state.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>The only collider that rays find: an axis-aligned box of size around the transform's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class CapsuleCollider : Collider { }

    /// <summary>What the host passes with OnCollisionEnter/OnCollisionExit.</summary>
    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public struct WheelHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public struct WheelFrictionCurve { }

    /// <summary>velocity is set by the host; AddForce changes it by force/mass over the frame.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public float mass = 1f;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
    }

    /// <summary>Torques and steer angle are plain values; rpm is set by the host.</summary>
    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;

        public bool GetGroundHit(out WheelHit hit)
        {
            bool found = Physics.Raycast(transform.position, -transform.up, out RaycastHit ray, radius + suspensionDistance);
            hit = new WheelHit { collider = ray.collider, point = ray.point };
            return found;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider of an active object along the ray, within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            bool found = false;
            float best = maxDistance;
            foreach (var box in EngineLoop.objects.Where(g => !g.destroyed && g.activeInHierarchy)
                         .SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled && !b.destroyed))
            {
                Vector3 c = box.transform.position + box.center;
                float near = 0f, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = origin[i] - c[i], d = direction[i], h = box.size[i] / 2f;
                    if (Math.Abs(d) < 1e-6f)
                    {
                        if (Math.Abs(o) > h)
                            near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (-h - o) / d, t2 = (h - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far)
                {
                    found = true;
                    best = near;
                    hitInfo = new RaycastHit { point = origin + direction * near, distance = near, collider = box };
                }
            }
            return found;
        }
    }

    public class Light : Behaviour { }

    public class Canvas : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    /// <summary>There are no shader files here: Find gives a new shader of that name.</summary>
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
    }

    /// <summary>Only keeps whether it is playing: nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing: isPlaying holds for the clip's length after Play.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        double playedAt = double.NegativeInfinity;

        public bool isPlaying => clip && Time.clock - playedAt < clip.length;

        public bool Play()
        {
            playedAt = Time.clock;
            return clip;
        }
    }

    /// <summary>Screen mapping is plain: one unit a pixel from the camera's position, depth along z.</summary>
    public class Camera : Behaviour
    {
        public static Camera main =>
            EngineLoop.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == "MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position + transform.position;
    }
}

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>Stand-in for Standard Assets' motion blur: nothing is rendered here, only enabled is kept.</summary>
    public class MotionBlur : UnityEngine.MonoBehaviour { }
}
