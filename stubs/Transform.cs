// Stand-in for the Unity engine's Transform (not the engine): a parent/child hierarchy whose
// local and world position, rotation and scale stay consistent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
            if (other.gameObject == gameObject)
            {
                children.AddRange(other.children);
                foreach (Transform child in children) child.parentTransform = this;
                parentTransform = other.parentTransform;
                if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(other)] = this;
            }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            Detach();
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            // Only position and rotation are kept here, and localScale is left as it was, unlike
            // Unity, which also adjusts the local scale so that the world scale stays the same.
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
            }
            if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
        }

        internal void Detach()
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }


        /// <summary>Turns about the local axes, z then x then y, as Euler angles apply.</summary>
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
