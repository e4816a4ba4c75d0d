// Stand-in for EnhancedScroller (EnhancedUI): cell views laid out along the content of the
// ScrollRect on the same object, made through the delegate as they come into view and recycled as
// they leave it; with loop on, the cells repeat without end. JumpToDataIndex moves the content so
// a data index sits at the given offset, at once or tweened over time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public enum TweenType { immediate, linear, easeInQuad, easeOutQuad, easeInOutQuad }

        public enum ScrollDirectionEnum { Vertical, Horizontal }

        public ScrollDirectionEnum scrollDirection = ScrollDirectionEnum.Horizontal;
        public float spacing;
        public bool loop;

        private IEnhancedScrollerDelegate _delegate;
        private ScrollRect scrollRect;
        private readonly List<float> offsets = new List<float>();
        private float totalSize;
        private readonly Dictionary<int, EnhancedScrollerCellView> activeCells = new Dictionary<int, EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> recycledCells = new List<EnhancedScrollerCellView>();
        private bool reloadNeeded;

        public IEnhancedScrollerDelegate Delegate { get { return _delegate; } set { _delegate = value; reloadNeeded = true; } }
        public int StartDataIndex { get; private set; }
        public int EndDataIndex { get; private set; }
        public Vector2 Velocity { get { return Rect.velocity; } }

        private ScrollRect Rect { get { return scrollRect ?? (scrollRect = GetComponent<ScrollRect>()); } }
        private bool Horizontal { get { return scrollDirection == ScrollDirectionEnum.Horizontal; } }
        private float ViewportSize
        {
            get { var v = Rect.viewport != null ? Rect.viewport.sizeDelta : ((RectTransform)transform).sizeDelta; return Horizontal ? v.x : v.y; }
        }

        /// <summary>How far the content has moved from its start, in the scroll direction.</summary>
        public float ScrollPosition
        {
            get { var p = Rect.content.localPosition; return Horizontal ? -p.x : p.y; }
            // The setter moves the content to any value, negative or past the end, with no
            // clamping; the real EnhancedScroller clamps ScrollPosition to its scroll size.
            set { var p = Rect.content.localPosition; Rect.content.localPosition = Horizontal ? new Vector3(-value, p.y, p.z) : new Vector3(p.x, value, p.z); }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            var cell = recycledCells.FirstOrDefault(c => c.cellIdentifier == cellPrefab.cellIdentifier);
            if (cell != null)
            {
                recycledCells.Remove(cell);
            }
            else
            {
                cell = Instantiate(cellPrefab, Rect.content, false);
            }
            cell.gameObject.SetActive(true);
            return cell;
        }

        public void ReloadData(float scrollPositionFactor = 0f)
        {
            reloadNeeded = false;
            foreach (var index in activeCells.Keys.ToList()) Recycle(index);
            offsets.Clear();
            totalSize = 0f;
            int count = _delegate == null ? 0 : _delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                offsets.Add(totalSize);
                totalSize += _delegate.GetCellViewSize(this, i) + spacing;
            }
            ScrollPosition = scrollPositionFactor * Mathf.Max(0f, totalSize - ViewportSize);
            RefreshVisible();
        }

        public void RefreshActiveCellViews()
        {
            foreach (var cell in activeCells.Values) cell.RefreshCellView();
        }

        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
        {
            if (reloadNeeded) ReloadData();
            if (offsets.Count == 0) return;
            float size = CellSize(dataIndex) + (useSpacing ? spacing : 0f);
            float target = offsets[dataIndex] + cellOffset * size - scrollerOffset * ViewportSize;
            if (loop)
            {
                // The copy of the cell nearest to where the content is now.
                float from = ScrollPosition;
                target += Mathf.Round((from - target) / totalSize) * totalSize;
            }
            if (tweenType == TweenType.immediate || tweenTime <= 0f)
            {
                ScrollPosition = target;
                RefreshVisible();
                if (jumpComplete != null) jumpComplete();
                return;
            }
            StartCoroutine(Tween(ScrollPosition, target, tweenType, tweenTime, jumpComplete));
        }

        private IEnumerator Tween(float from, float to, TweenType type, float time, Action complete)
        {
            for (float t = 0f; t < time; t += Time.deltaTime)
            {
                float k = t / time;
                if (type == TweenType.easeInQuad) k = k * k;
                else if (type == TweenType.easeOutQuad) k = 1f - (1f - k) * (1f - k);
                else if (type == TweenType.easeInOutQuad) k = k < 0.5f ? 2f * k * k : 1f - 2f * (1f - k) * (1f - k);
                ScrollPosition = from + (to - from) * k;
                RefreshVisible();
                yield return null;
            }
            ScrollPosition = to;
            RefreshVisible();
            if (complete != null) complete();
        }

        private float CellSize(int dataIndex)
        {
            return (dataIndex + 1 < offsets.Count ? offsets[dataIndex + 1] : totalSize) - offsets[dataIndex] - spacing;
        }

        /// <summary>
        /// With loop on, cell indices here run without bound both ways and wrap to data indices
        /// (with 5 cells, cell -1 gives ((-1 % 5) + 5) % 5 = 4, one turn back), whereas the real
        /// EnhancedScroller lays the data out three times over and jumps the position back into the
        /// middle set.
        /// </summary>
        private int DataIndex(int cellIndex)
        {
            int n = offsets.Count;
            return ((cellIndex % n) + n) % n;
        }

        private float CellOffset(int cellIndex)
        {
            int n = offsets.Count;
            int turn = (int)Math.Floor((double)cellIndex / n);
            return turn * totalSize + offsets[DataIndex(cellIndex)];
        }

        private int CellAt(float position)
        {
            int n = offsets.Count;
            int turn = (int)Math.Floor(position / totalSize);
            float rest = position - turn * totalSize;
            int i = offsets.FindLastIndex(o => o <= rest);
            return turn * n + Math.Max(i, 0);
        }

        private void Recycle(int cellIndex)
        {
            var cell = activeCells[cellIndex];
            activeCells.Remove(cellIndex);
            cell.active = false;
            cell.gameObject.SetActive(false);
            recycledCells.Add(cell);
        }

        private void RefreshVisible()
        {
            if (offsets.Count == 0 || totalSize <= 0f) return;
            float start = ScrollPosition, end = start + ViewportSize;
            int first = CellAt(start), last = CellAt(Mathf.Max(start, end - 0.001f));
            if (!loop)
            {
                first = Mathf.Clamp(first, 0, offsets.Count - 1);
                last = Mathf.Clamp(last, 0, offsets.Count - 1);
            }
            foreach (var index in activeCells.Keys.Where(i => i < first || i > last).ToList()) Recycle(index);
            StartDataIndex = DataIndex(first);
            EndDataIndex = DataIndex(last);
            for (int i = first; i <= last; i++)
            {
                if (activeCells.ContainsKey(i)) continue;
                var cell = _delegate.GetCellView(this, DataIndex(i), i);
                cell.cellIndex = i;
                cell.dataIndex = DataIndex(i);
                cell.active = true;
                cell.transform.SetParent(Rect.content, false);
                float offset = CellOffset(i);
                cell.transform.localPosition = Horizontal ? new Vector3(offset, 0f, 0f) : new Vector3(0f, -offset, 0f);
                activeCells[i] = cell;
            }
        }

        private void LateUpdate()
        {
            if (reloadNeeded && _delegate != null) ReloadData();
            else RefreshVisible();
        }
    }
}
