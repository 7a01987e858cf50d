// Stand-in for the Unity engine (UnityEngine), which is not here: the built-in components, assets and attributes
// the scripts use. Nothing is rendered, animated or simulated beyond what is written here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Each physics step moves the body by its velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;

        /// <summary>Forces are not simulated.</summary>
        public void AddForce(Vector3 force)
        {
        }
    }

    public class Collider : Component
    {
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public enum AvatarIKHint { LeftKnee, RightKnee, LeftElbow, RightElbow }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => state == name;
    }

    /// <summary>Play and CrossFade make the named state the current one; the IK values are kept per goal and hint.</summary>
    public class Animator : Behaviour
    {
        string state;
        readonly Dictionary<string, object> ik = new Dictionary<string, object>();

        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// The transition duration is ignored and the state changes at once, whereas Unity blends
        /// into the new state over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        void Set(object part, string value, object v) => ik[part + value] = v;
        T Get<T>(object part, string value) => ik.TryGetValue(part + value, out object v) ? (T)v : default;

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => Set(goal, "Position", goalPosition);
        public Vector3 GetIKPosition(AvatarIKGoal goal) => Get<Vector3>(goal, "Position");
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => Set(goal, "Rotation", goalRotation);
        public Quaternion GetIKRotation(AvatarIKGoal goal) => Get<Quaternion>(goal, "Rotation");
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => Set(goal, "PositionWeight", value);
        public float GetIKPositionWeight(AvatarIKGoal goal) => Get<float>(goal, "PositionWeight");
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) => Set(goal, "RotationWeight", value);
        public float GetIKRotationWeight(AvatarIKGoal goal) => Get<float>(goal, "RotationWeight");
        public void SetIKHintPosition(AvatarIKHint hint, Vector3 hintPosition) => Set(hint, "Position", hintPosition);
        public Vector3 GetIKHintPosition(AvatarIKHint hint) => Get<Vector3>(hint, "Position");
        public void SetIKHintPositionWeight(AvatarIKHint hint, float value) => Set(hint, "PositionWeight", value);
        public float GetIKHintPositionWeight(AvatarIKHint hint) => Get<float>(hint, "PositionWeight");
    }

    public class AnimationClip : Object
    {
    }

    public class Mesh : Object
    {
        /// <summary>
        /// vertices is a plain field here, so reading it gives the array itself, and a mesh
        /// instance shares the array with its shared mesh. Unity returns a copy on each read.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
    }

    public class MeshFilter : Component
    {
        Mesh instance;

        public Mesh sharedMesh;

        /// <summary>The object's own copy of the shared mesh, named "&lt;name&gt; Instance".</summary>
        public Mesh mesh => sharedMesh == null ? null : instance ?? (instance = new Mesh { name = sharedMesh.name + " Instance", vertices = sharedMesh.vertices });
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material instance;

        public bool enabled = true;
        /// <summary>
        /// The first read gives a new white material, whereas Unity copies the renderer's shared
        /// material.
        /// </summary>
        public Material material => instance ?? (instance = new Material());
        public bool isPartOfStaticBatch { get; internal set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public static class StaticBatchingUtility
    {
        /// <summary>Marks the mesh renderers under the root as batched.</summary>
        public static void Combine(GameObject staticBatchRoot)
        {
            foreach (MeshRenderer renderer in staticBatchRoot.GetComponentsInChildren<MeshRenderer>())
            {
                renderer.isPartOfStaticBatch = true;
            }
        }
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
