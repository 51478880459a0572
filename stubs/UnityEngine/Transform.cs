// Stand-in for the Unity engine's Transform and RectTransform: a tree of local positions,
// rotations and scales, with world values worked out through the parents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        private Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set { localPosition = parent == null ? value : Vector3.Scale(Vector3.Inverse(parent.lossyScale), Quaternion.Inverse(parent.rotation) * (value - parent.position)); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Detach();
            parent = p;
            if (p == null)
                Player.roots.Add(gameObject);
            else
                p.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            Player.Refresh(gameObject);
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Turns the given degrees about the local axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        internal void Detach()
        {
            if (parent == null)
                Player.roots.Remove(gameObject);
            else
                parent.children.Remove(this);
            parent = null;
        }

        internal void CopyLocal(Transform source)
        {
            localPosition = source.localPosition;
            localRotation = source.localRotation;
            localScale = source.localScale;
            if (this is RectTransform)
                ((RectTransform)this).sizeDelta = ((RectTransform)source).sizeDelta;
        }
    }

    /// <summary>
    /// Anchors and pivot sit in the middle, so the anchored position is the x and y of the local position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
