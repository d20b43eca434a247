using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SilverSharp
{
    /// <summary>
    /// Represents an instance of the polygon and polyline prims.
    /// </summary>
    public sealed class POLYGON_NODE : PRIM_NODE
    {
        public readonly SURFACE_NODE sn;
        public readonly System.ValueType texture;

        /// <summary>
        /// Returns an opaque pointer to the internal prim instance
        /// </summary>
        [SpecialName()]
        internal unsafe sdc.POLYGON_NODE* op_Implicit()
        {
            // Reinterprets the stored pointer without checking that the prim is a polygon or
            // polyline.
            return (sdc.POLYGON_NODE*)this.prim;
        }

        /// <summary>
        /// Checks if the specified prim instance pointer is assigned and if it is indeed a polygon or polyline prim
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal sealed unsafe override bool IsValid()
        {
            if (this.prim != null)
            {
                // Either kind passes: the first int of the native prim is masked with both type
                // bits and any set bit counts.
                return ((*((int*)prim) & (int)(OBJECT_NODE.PrimitiveBits.PM_POLYGON | OBJECT_NODE.PrimitiveBits.PM_POLYLINE)) != 0);
            }
            return false;
        }

        /// <summary>
        /// Gets the surface RGB value of this prim
        /// </summary>
        public unsafe SS_RGB surface_rgb
        {
            get
            {
                ThrowIfNull();
                return new SS_RGB(((sdc.POLYGON_NODE*)this.prim)->surface_rgb);
            }

        }

        /// <summary>
        /// Gets the surface pattern number of this prim
        /// </summary>
        public unsafe uint surface_pattern_number
        {
            get
            {
                ThrowIfNull();

                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                return polygon->surface_pattern_number;
            }
        }

        /// <summary>
        /// Returns the list of hole prims in this prim
        /// </summary>
        public unsafe override PrimList Holes
        {
            get
            {
                // Unlike the surface getters, the list and first-prim getters skip ThrowIfNull, so
                // a null prim gives an empty list or null instead of an exception.
                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                if (polygon != null)
                    return PrimList.FromFirstPrim(polygon->first_hole);
                // Passing null yields an empty list, matching the base class default for prims
                // without holes.
                return PrimList.FromFirstPrim(null);
            }
        }

        /// <summary>
        /// Returns the first hole prim in this prim
        /// </summary>
        public unsafe override PRIM_NODE first_hole
        {
            get
            {
                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                // Wraps via FromPrim, so the result's class depends on the hole's own type bits,
                // and an unrecognised type gives null.
                if (polygon != null)
                    return PRIM_NODE.FromPrim(polygon->first_hole);
                return null;
            }
        }

        /// <summary>
        /// Gets the child nodes of this prim
        /// </summary>
        public unsafe PrimList Children
        { 
            get
            {
                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                if (polygon != null)
                    return PrimList.FromFirstPrim(polygon->first_node);
                return PrimList.FromFirstPrim(null);
            }
        }

        /// <summary>
        /// Gets the first child prim in this prim
        /// </summary>
        public unsafe PRIM_NODE first_node
        {
            get
            {
                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                if (polygon != null)
                    return PRIM_NODE.FromPrim(polygon->first_node);
                return null;
            }
        }

        /// <summary>
        /// Gets the list of phantom prims in this prim
        /// </summary>
        public unsafe PrimList Phantoms
        { 
            get
            {
                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                // Phantom prims are a separate chain from holes and children; each is read from
                // its own head pointer.
                if (polygon != null)
                    return PrimList.FromFirstPrim(polygon->first_phantom);
                return PrimList.FromFirstPrim(null);
            }
        }

        /// <summary>
        /// Gets the first phantom prim in this prim
        /// </summary>
        public unsafe PRIM_NODE first_phantom
        {
            get
            {
                sdc.POLYGON_NODE* polygon = (sdc.POLYGON_NODE*)this.prim;
                if (polygon != null)
                    return PRIM_NODE.FromPrim(polygon->first_phantom);
                return null;
            }
        }

        /// <summary>
        /// Gets a human readable name for the polygon/polyline prim
        /// </summary>
        public override unsafe string Type
        {
            get 
            {
                ThrowIfNull();

                // IsValid admits either bit, so any prim without the polygon bit is reported as
                // polyline.
                return ((*((int*)prim) & (int)OBJECT_NODE.PrimitiveBits.PM_POLYGON) != 0) ? "polygon" : "polyline";
            }
        }
    }
}
