using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SilverSharp
{
    /// <summary>
    /// Represents an instance of the s-point prim
    /// </summary>
    public sealed class SPOINT_NODE : PRIM_NODE
    {
        /// <summary>
        /// Create new SPOINT_NODE instances from a node path string
        /// </summary>
        public SPOINT_NODE(string point_path) : base(point_path)
        {
        }

        /// <summary>
        /// Returns an opaque pointer to the prim instance
        /// </summary>
        [SpecialName()]
        internal unsafe sdc.SPOINT_NODE* op_Implicit()
        {
            // The pointer is reinterpreted without any type check. IsValid is what confirms the
            // prim is an s-point.
            return (sdc.SPOINT_NODE*)this.prim;
        }

        /// <summary>
        /// Checks if the specified prim instance pointer is assigned and if it is indeed a s-point prim
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal sealed unsafe override bool IsValid()
        {
            if (this.prim != null)
            {
                // The first int of the prim holds flag bits, and bit 5 marks an s-point. For
                // example, 0x20 gives true and 0x10 gives false.
                return (((*((int*)prim) >> 5) & 0x1) != 0);
            }
            return false;
        }

        /// <summary>
        /// Gets the XYZ coordinates of the point prim
        /// </summary>
        public unsafe SS_XYZ xyz
        {
            get
            {
                ThrowIfNull();
                sdc.SPOINT_NODE* s_point = (sdc.SPOINT_NODE*)this.prim;
                // If the vertex lookup fails, a default SS_XYZ is returned instead of an exception
                // being thrown.
                SS_XYZ xyz = new SS_XYZ();

                if (s_point != null)
                {
                    // The coordinates are not stored on the s-point. They are looked up from the
                    // parent prim using the vertex index.
                    sdc.XYZ* _xyz = NativeMethods.xyz_of_vertex(s_point->parent, s_point->vertex);
                    if (_xyz != null)
                    {
                        xyz = new SS_XYZ(_xyz);
                    }
                }
                return xyz;
            }
        }

        /// <summary>
        /// Gets the point index of this s-point prim instance
        /// </summary>
        public unsafe uint point
        {
            get
            {
                ThrowIfNull();
                sdc.SPOINT_NODE* s_point = (sdc.SPOINT_NODE*)this.prim;
                // This is the vertex index, not a coordinate.
                return s_point->vertex;
            }
        }

        /// <summary>
        /// Gets the number of knots of this s-poit prim
        /// </summary>
        public unsafe int knots
        {
            get
            {
                ThrowIfNull();
                sdc.SPOINT_NODE* s_point = (sdc.SPOINT_NODE*)this.prim;
                return s_point->knots;
            }
        }

        /// <summary>
        /// Gets a human readable name for the point prim
        /// </summary>
        public override string Type
        {
            get { return "s-point"; }
        }
    }
}
