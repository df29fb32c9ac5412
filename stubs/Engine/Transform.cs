// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and the stored positions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> kids = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public int childCount { get { return kids.Count; } }
        public Transform GetChild(int index) { return kids[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(kids).GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            setParent(p);
            GameObject.Refresh(go);
        }

        internal void setParent(Transform p)
        {
            if (parentT != null) parentT.kids.Remove(this);
            parentT = p;
            if (p != null) p.kids.Add(this);
        }

        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.kids.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            parentT.kids.Remove(this);
            parentT.kids.Insert(Math.Max(0, Math.Min(index, parentT.kids.Count)), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
        public Vector2 sizeDelta = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get { return anchoredPosition3D; }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }

        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }
}
