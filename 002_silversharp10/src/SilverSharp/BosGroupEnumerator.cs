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

        public virtual void Reset()
        {
            m_group_item = -1;
            m_bos_now = null;
        }

        public virtual object Current
        {
            get
            {
                sdc.sdc_BOS_NODE* node;
                if ((node = m_bos_now) != null)
                {
                    return BOS_NODE.FromBos(node);
                }
                throw new InvalidOperationException();
            }
        }
    }
}
