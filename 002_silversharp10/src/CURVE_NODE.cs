/*
 * Exposes a native primitive as a curve when its type bits mark it as spline or bezier, and reads
 * colours, width style, the hole list and the point list from the shared prim pointer. The surface
 * and curve properties guard with ThrowIfNull before dereferencing. The hole and point accessors
 * test prim themselves and return null or a list built from 0. Type reports "spline" whenever the
 * spline bit is set, so a node carrying both bits counts as a spline.
 */
using System;

namespace SilverSharp
{
    public sealed class CURVE_NODE : PRIM_NODE
    {
        public readonly SURFACE_NODE sn;
        public readonly System.ValueType texture;

        //==========================================================================================================================
        // CONVERSIONS
        static unsafe public implicit operator sdc.CURVE_NODE* (CURVE_NODE pCurve)
        { return (sdc.CURVE_NODE*)pCurve.prim; }

        //==========================================================================================================================
        // BASE CLASS OVERRIDES
        internal override unsafe bool IsValid()
        {
            if (prim == null) { return false; } 
            // Valid when either curve bit is set; any other primitive kind fails this check.
            return (prim->type_bits & (uint)(OBJECT_NODE.PrimitiveBits.PM_SPLINE | OBJECT_NODE.PrimitiveBits.PM_BEZIER)) != 0;
        }

        //==========================================================================================================================
        // SURFACE_PROPS PROPERTIES
        public unsafe SS_RGB surface_rgb             { get { ThrowIfNull(); return new SS_RGB(prim->rgb); } }
        /// <summary>
        /// The surface properties read rgb and pattern_number, whereas curve_rgb below reads
        /// mask_rgb, so the two colours can differ on one node.
        /// </summary>
        public unsafe uint   surface_pattern_number  { get { ThrowIfNull(); return prim->pattern_number; } }

        //==========================================================================================================================
        // CURVE PROPERTIES
        public unsafe SS_RGB    curve_rgb           { get { ThrowIfNull(); return new SS_RGB(prim->mask_rgb);} }
        public unsafe WidthStyle curve_width_style   { get { ThrowIfNull(); return new WidthStyle(prim->width_style); } }

        //==========================================================================================================================
        // HOLES PROPERTIES
        public override unsafe PrimList Holes     { get { var p = (sdc.CURVE_NODE*)prim; return (p == null) ? PrimList.FromFirstPrim(0) : PrimList.FromFirstPrim(p->hole_nodes);}}
        /// <summary>
        /// Reads the same hole_nodes link that Holes starts its list from, so it is the head of
        /// that list, or null when prim is null.
        /// </summary>
        public override unsafe PRIM_NODE first_hole { get { var p = (sdc.CURVE_NODE*)prim; return (p == null) ? null : PRIM_NODE.FromPrim(p->hole_nodes);}}

        //==========================================================================================================================
        // POINTS LIST PROPERTIES
        public unsafe  PrimList Points      { get { var p = (sdc.CURVE_NODE*)prim; return (p == null) ? PrimList.FromFirstPrim(0) : PrimList.FromCurvePoints(p);}}


        //==========================================================================================================================
        // FIRST POINT LIST PROPERTIES
        public unsafe PRIM_NODE first_point { get { var p = (sdc.CURVE_NODE*)prim; return (p == null) ? null : PRIM_NODE.FromPrim(p->curve_points);}}

        //==========================================================================================================================
        public override unsafe string Type  { get { ThrowIfNull(); return ((prim->type_bits & (uint)OBJECT_NODE.PrimitiveBits.PM_SPLINE) != 0) ? "spline" : "bezier"; }}
    }
}
