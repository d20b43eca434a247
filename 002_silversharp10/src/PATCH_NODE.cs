/*
 * Wraps a native patch pointer and exposes its bits, id, width style, colour and a fixed 4 by 4
 * grid of control points. The constructor rejects a null pointer, and every getter repeats that
 * check before reading.
 */
using System;

namespace SilverSharp
{
    public sealed class PATCH_NODE
    {
        //==========================================================================================================================
        // FIELDS
        unsafe protected sdc.PATCH_NODE *patch_node = null;
        public readonly uint rows;
        public readonly uint cols;

        //==========================================================================================================================
        // CONSTRUCTOR
        internal unsafe PATCH_NODE(sdc.PATCH_NODE *pPatch) 
        { 
            // The pointer is stored before the null test, but a null argument still throws, so no
            // instance is returned.
            patch_node = pPatch;
            if (pPatch == null)
            { throw new System.NullReferenceException();}

            // The grid size is fixed at 4 by 4, matching the row*4 stride that the indexer uses.
            rows = 4;
            cols = 4;
        }
        
        //==========================================================================================================================
        // PROPERTIES
        public unsafe uint         bits            {get { if(patch_node == null) {throw new System.NullReferenceException();} return patch_node->bits;     }}
        public unsafe int          id              {get { if(patch_node == null) {throw new System.NullReferenceException();} return patch_node->id;             }}
        public unsafe WidthStyle   patch_width_style {get { if(patch_node == null) {throw new System.NullReferenceException();} return new WidthStyle(patch_node->width_style);}}
        public unsafe SS_RGB       patch_rgb {get { if(patch_node == null) {throw new System.NullReferenceException();} return new SS_RGB(patch_node->rgb);}}

        //==========================================================================================================================
        // INDEXER
        public unsafe SS_XYZ this[int row, int col] 
        {
            get
            {
                if (patch_node == null)
                { throw new System.NullReferenceException(); }

                // Both indices must be in 0..3; for example, row 4 or col -1 throws
                // ArgumentOutOfRangeException.
                if((row < 0) || (row >= rows) || (col < 0) || (col >= cols))
                { throw new System.ArgumentOutOfRangeException(); }
                // Control points are stored row by row, so [2,3] reads element 2*4+3 = 11.
                return new SS_XYZ(&(patch_node->control_points[row*4 + col]));
            }
        }
    }
}
