/*
 * Yields the BOS nodes listed in a named group, one item index per step. Each step asks
 * get_group_item for the path of the current item and resolves that path with get_bos. The group
 * name and a 260-character path buffer are marshalled afresh on every call and freed when the
 * using blocks end.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    public unsafe partial class BosGroupEnumerator : IEnumerator
    {
        int m_group_item;
        sdc.sdc_BOS_NODE* m_bos_now;
        string m_group_name;

        public BosGroupEnumerator(string group_name)
        {
            m_group_name = group_name;
            // Reset sets the item index to -1, the state before the first item.
            Reset();
        }

        public virtual bool MoveNext()
        {
            using (NativeString group = new NativeString(m_group_name))
            using (NativeString path = new NativeString(260u))
            {
                // Item indices start at 1. From -1, Math.Max gives 0, and adding 1 makes the first
                // item 1, then 2, and so on.
                m_group_item = Math.Max(m_group_item, 0) + 1;
                // A zero return from get_group_item ends enumeration. A path that get_bos cannot
                // resolve also yields null and ends it.
                m_bos_now = (NativeMethods.get_group_item(group, m_group_item, path) != 0) ? NativeMethods.get_bos(path) : null;
            }
            return m_bos_now != null;
        }

        public virtual void Reset()
        {
            m_group_item = -1;
            m_bos_now = null;
        }

        public virtual object Current
        {
            get
            {
                if (m_bos_now != null)
                {
                    return BOS_NODE.FromBos(m_bos_now);
                }
                throw new InvalidOperationException();
            }
        }
    }
}
