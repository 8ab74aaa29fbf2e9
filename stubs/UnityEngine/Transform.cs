// Stand-in for Unity's engine (UnityEngine): Transform and RectTransform, a real parent/child
// hierarchy with position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// Matches only direct children by exact name; Unity's Transform.Find also accepts a
        /// slash-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string childName) { return children.Find(c => c.name == childName); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (!worldPositionStays) return;
            position = p;
            rotation = r;
            Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
            localScale = new Vector3(ps.x == 0 ? localScale.x : s.x / ps.x, ps.y == 0 ? localScale.y : s.y / ps.y, ps.z == 0 ? localScale.z : s.z / ps.z);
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
        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parentTransform != null) point = parentTransform.InverseTransformPoint(point);
            Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
            return new Vector3(localScale.x == 0 ? 0 : p.x / localScale.x, localScale.y == 0 ? 0 : p.y / localScale.y, localScale.z == 0 ? 0 : p.z / localScale.z);
        }

        // In the object's own axes, as Unity's default Space.Self.
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : rotation * translation; }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
    }

    public enum Space { World, Self }

    public partial class RectTransform : Transform
    {
        /// <summary>
        /// A plain field in this stub, not tied to localPosition; in Unity, setting it moves the
        /// rect.
        /// </summary>
        public Vector2 anchoredPosition;
    }
}
