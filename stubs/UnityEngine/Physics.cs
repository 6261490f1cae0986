// Stand-in for the Unity engine, not the engine itself: the camera's rays, a ray cast against box
// colliders that follow their objects' position and scale, and a character that stands on the
// floor plane y = 0.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>The box is its object's position plus or minus half its localScale, along the axes.</summary>
    public class BoxCollider : Component { }

    public static class Physics
    {
        /// <summary>The nearest active box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (var box in Engine.objects.Where(o => o.activeSelf && o.GetComponent<BoxCollider>() != null))
            {
                if (Enters(ray, box.transform, out float distance) && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }

        // The slab test; a box that holds the ray's origin is not entered.
        static bool Enters(Ray ray, Transform box, out float enter)
        {
            enter = 0;
            float exit = float.MaxValue;
            bool holdsOrigin = true;
            for (int axis = 0; axis < 3; axis++)
            {
                float half = box.localScale[axis] / 2;
                float low = box.position[axis] - half - ray.origin[axis];
                float high = box.position[axis] + half - ray.origin[axis];
                bool outside = low > 0 || high < 0;
                holdsOrigin &= !outside;
                if (ray.direction[axis] == 0)
                {
                    if (outside) return false;
                    continue;
                }
                float first = low / ray.direction[axis], second = high / ray.direction[axis];
                enter = Math.Max(enter, Math.Min(first, second));
                exit = Math.Min(exit, Math.Max(first, second));
            }
            return !holdsOrigin && enter <= exit;
        }
    }

    public class Camera : Component
    {
        /// <summary>The active camera on the object tagged MainCamera.</summary>
        public static Camera main => Engine.objects
            .Where(o => o.activeSelf && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(camera => camera != null);

        /// <summary>A ray from the camera through a screen point, with a 60-degree vertical field of view.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float halfHeight = MathF.Tan(MathF.PI / 6);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((pos.x / Screen.width * 2 - 1) * halfWidth, (pos.y / Screen.height * 2 - 1) * halfHeight, 1);
            return new Ray(transform.position, (transform.rotation * local).normalized);
        }
    }

    public class CharacterController : Component
    {
        public bool isGrounded => transform.position.y <= 0;

        /// <summary>Nothing goes below the floor.</summary>
        public void Move(Vector3 motion)
        {
            var moved = transform.position + motion;
            moved.y = Math.Max(moved.y, 0);
            transform.position = moved;
        }
    }
}
