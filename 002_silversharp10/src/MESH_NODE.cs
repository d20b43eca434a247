/*
 * Exposes a native primitive as a grid mesh. IsValid accepts it only when the mesh bit is set and,
 * for a non-empty grid, a point buffer is present. The colour, width style and grid size getters
 * guard with ThrowIfNull. The hole accessors test prim themselves and fall back to null or to a
 * list started from 0.
 */
using System;

namespace SilverSharp
{
    public sealed class MESH_NODE : PRIM_NODE
    {
        public readonly SURFACE_NODE sn;
        public readonly System.ValueType texture;

        //==========================================================================================================================
        // CONVERSIONS
        static unsafe public implicit operator sdc.MESH_NODE*(MESH_NODE pMesh)
        { return(sdc.MESH_NODE*)pMesh.prim;}

        //==========================================================================================================================
        // BASE CLASS OVERRIDES
        internal unsafe override bool IsValid()
        {
            if (prim == null) { return false; }
            // Any primitive kind without the mesh bit is invalid here.
            if ((prim->type_bits & (uint)OBJECT_NODE.PrimitiveBits.PM_MESH) == 0) { return false; }

            var p = (sdc.MESH_NODE*)prim;
            // A grid with any rows or columns needs points. For example, 3 rows, 0 columns and
            // points 0 fails, while 0 by 0 with points 0 passes as an empty mesh.
            if ((p->ptsRows >0 || p->ptsCols > 0) && p->points == 0) { return false; } 
            return true;
       }


        //==========================================================================================================================
        // SURFACE_PROPS PROPERTIES
        public unsafe SS_RGB surface_rgb             { get { ThrowIfNull(); return new SS_RGB(prim->rgb); } }
        public unsafe uint   surface_pattern_number  { get { ThrowIfNull(); return prim->pattern_number; } }

        //==========================================================================================================================
        // MESH PROPERTIES
        public unsafe WidthStyle mesh_width_style {get { ThrowIfNull(); return new WidthStyle(prim->width_style);}}
        public unsafe SS_RGB     mesh_rgb         {get { ThrowIfNull(); return new SS_RGB(prim->mask_rgb);}}
        /// <summary>
        /// The counts are cast to uint, so a negative stored count would come back large; -1
        /// becomes 4294967295.
        /// </summary>
        public unsafe uint       rows           {get { ThrowIfNull(); return (uint)((sdc.MESH_NODE*)prim)->ptsRows;}}
        public unsafe uint       cols           {get { ThrowIfNull(); return (uint)((sdc.MESH_NODE*)prim)->ptsCols;}}

        //==========================================================================================================================
        // HOLES PROPERTIES
        public override unsafe PrimList Holes     { get { var p = (sdc.MESH_NODE*)prim; return (p == null) ? PrimList.FromFirstPrim(0) : PrimList.FromFirstPrim(p->hole_nodes);}}
        /// <summary>
        /// Head of the same hole_nodes chain that Holes builds from, or null when prim is null.
        /// </summary>
        public override unsafe PRIM_NODE first_hole { get { var p = (sdc.MESH_NODE*)prim; return (p == null) ? null : PRIM_NODE.FromPrim(p->hole_nodes);}}

        //==========================================================================================================================
        public override string Type         { get {  return "mesh"; }}
    }
}
