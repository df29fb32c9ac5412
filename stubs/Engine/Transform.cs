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

        public IEnumerator GetEnumerator() { return new List<Transform>(kids).GetEnumerator(); }

        public void SetParent(Transform p)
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

        public int GetSiblingIndex() { return parentT.kids.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            parentT.kids.Remove(this);
            parentT.kids.Insert(index, this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;

        public Vector2 anchoredPosition
        {
            get { return anchoredPosition3D; }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }

        // Nothing is laid out here: every rectangle has the same size.
        public Rect rect { get { return new Rect { height = 100 }; } }
    }
}
