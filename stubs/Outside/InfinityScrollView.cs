// Stand-in for the asset-store RenbeVik InfinityScrollView: no scrolling; child row item i shows row i.
using UnityEngine;

namespace RenbeVik.InfinityScrollView
{
    public class InfinityScrollView : MonoBehaviour
    {
        int rows;

        public void Setup(int rows)
        {
            this.rows = rows;
        }

        public void InternalReload()
        {
            InfinityBaseItem[] items = GetComponentsInChildren<InfinityBaseItem>();
            for (int i = 0; i < items.Length && i < rows; i++)
                items[i].Reload(this, i);
        }
    }

    public class InfinityBaseItem : MonoBehaviour
    {
        public int Index { get; private set; }

        public virtual void Reload(InfinityScrollView infinity, int index)
        {
            Index = index;
        }
    }
}
