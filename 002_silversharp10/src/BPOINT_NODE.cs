using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SilverSharp
{
    /// <summary>
    /// Represents an instance of the b-point prim
    /// </summary>
    public sealed class BPOINT_NODE : PRIM_NODE
    {
        /// <summary>
        /// Create new BPOINT_NODE instances from a node path string
        /// </summary>
        public BPOINT_NODE(string point_path) : base(point_path)
        {
        }

        /// <summary>
        /// Returns an opaque pointer to the b-point prim instance
        /// </summary>
        [SpecialName()]
        internal unsafe sdc.BPOINT_NODE* op_Implicit()
        {
            // Only retypes prim. IsValid is where the b-point check is made.
            return (sdc.BPOINT_NODE*)this.prim;
        }

        /// <summary>
        /// Checks if the specified prim instance pointer is assigned and if it is indeed a b-point prim
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal sealed unsafe override bool IsValid()
        {
            if (this.prim != null)
            {
                // Tests bit 7 of the prim's first int. For example, a first int of 0x80 gives true
                // and 0x40 gives false.
                return (((*((int*)prim) >> 7) & 0x1) != 0);
            }
            return false;
        }

        /// <summary>
        /// Gets the point index of this b-point prim instance
        /// </summary>
        public unsafe uint point
        {
            get
            {
                // Runs before prim is read through, so a missing prim throws instead of
                // dereferencing null.
                ThrowIfNull();
                sdc.BPOINT_NODE* b_point = (sdc.BPOINT_NODE*)this.prim;
                return b_point->vertex;
            }
        }

        /// <summary>
        /// Gets the XYZ coordinates of this b-point prim instance
        /// </summary>
        public unsafe SS_XYZ xyz
        {
            get
            {
                ThrowIfNull();
                sdc.BPOINT_NODE* b_point = (sdc.BPOINT_NODE*)this.prim;
                // Stays at the default when no coordinates are found.
                SS_XYZ xyz = new SS_XYZ();

                if (b_point != null)
                {
                    // Coordinates are looked up through the parent and the vertex index. A null
                    // result leaves the default SS_XYZ.
                    sdc.XYZ* _xyz = NativeMethods.xyz_of_vertex(b_point->parent, b_point->vertex);
                    if (_xyz != null)
                    {
                        xyz = new SS_XYZ(_xyz);
                    }
                }
                return xyz;
            }
        }

        /// <summary>
        /// Gets the point vector of the forward handle of the b-point
        /// </summary>
        public unsafe SS_XYZ forward
        {
            get
            {
                ThrowIfNull();
                sdc.BPOINT_NODE* b_point = (sdc.BPOINT_NODE*)this.prim;
                SS_XYZ xyz = new SS_XYZ();

                if (b_point != null)
                {
                    // The handle is read from the b-point itself, not from the parent's vertex
                    // list.
                    xyz = new SS_XYZ(&(b_point->forward));
                }
                return xyz;
            }
        }

        /// <summary>
        /// Gets the point vector of the backward handle of the b-point
        /// </summary>
        public unsafe SS_XYZ backward
        {
            get
            {
                ThrowIfNull();
                sdc.BPOINT_NODE* b_point = (sdc.BPOINT_NODE*)this.prim;
                SS_XYZ xyz = new SS_XYZ();

                if (b_point != null)
                {
                    xyz = new SS_XYZ(&(b_point->backward));
                }
                return xyz;
            }
        }

        /// <summary>
        /// Gets a human readable name for the point prim
        /// </summary>
        public override string Type
        {
            get { return "b-point"; }
        }
    }
}
