using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SilverSharp
{
    /// <summary>
    /// Represents an instance of the point prim.
    /// </summary>
    public sealed class POINT_NODE : PRIM_NODE
    {
        /// <summary>
        /// POINT types
        /// </summary>
        public enum PointTypes
        {
            /// <summary>
            /// Values mirror the native point_type field, which point_type casts without checking,
            /// so a value outside 0 to 4 comes back as an unnamed enum value.
            /// </summary>
            Common = 0, XY_plane = 1, YZ_plane = 2, ZX_plane = 3, Triad = 4
        }

        /// <summary>
        /// Create new POINT_NODE instances from a node path string
        /// </summary>
        public POINT_NODE(string point_path) : base(point_path)
        {
        }


        /// <summary>
        /// Returns an opaque pointer to the prim instance
        /// </summary>
        [SpecialName()]
        internal unsafe sdc.POINT_NODE* op_Implicit()
        {
            // Reinterprets the stored pointer without any type check; call IsValid first when the
            // prim's kind is unknown.
            return (sdc.POINT_NODE*)this.prim;
        }

        /// <summary>
        /// Checks if the specified prim instance pointer is assigned and if it is indeed a point prim
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal sealed unsafe override bool IsValid()
        {
            if (this.prim != null)
            {
                // A point is recognised by one flag bit, bit 11, of the first int in the native
                // prim.
                return (((*((int*)prim) >> 11) & 0x1) != 0);
            }
            return false;
        }

        /// <summary>
        /// Gets the XYZ coordinates of this point prim instance
        /// </summary>
        public unsafe SS_XYZ xyz
        {
            get
            {
                ThrowIfNull();

                sdc.POINT_NODE* point = (sdc.POINT_NODE*)this.prim;
                SS_XYZ xyz = new SS_XYZ();

                if (point != null)
                {
                    // Coordinates are not held in the prim itself; they are looked up through its
                    // parent object using the vertex index.
                    sdc.XYZ* _xyz = NativeMethods.xyz_of_vertex(point->parent, point->vertex);
                    // When the lookup finds nothing, the default SS_XYZ is returned rather than
                    // throwing.
                    if (_xyz != null)
                    {
                        xyz = new SS_XYZ(_xyz);
                    }
                }
                return xyz;
            }
        }

        /// <summary>
        /// Gets the point index of the point prim instance
        /// </summary>
        public unsafe uint point
        {
            get
            {
                ThrowIfNull();
                sdc.POINT_NODE* point = (sdc.POINT_NODE*)this.prim;
                // This is the same vertex index that xyz passes to the coordinate lookup.
                return point->vertex;
            }
        }

        /// <summary>
        /// Gets the point type
        /// </summary>
        public unsafe POINT_NODE.PointTypes point_type
        {
            get
            {
                ThrowIfNull();
                sdc.POINT_NODE* point = (sdc.POINT_NODE*)this.prim;
                return (POINT_NODE.PointTypes)(point->point_type);
            }
        }

        /// <summary>
        /// Gets the width index of this point prim instace
        /// </summary>
        public unsafe WidthStyle point_width_style
        {
            get
            {
                ThrowIfNull();
                sdc.POINT_NODE* point = (sdc.POINT_NODE*)this.prim;
                return new WidthStyle(point->point_width_style);
            }
        }

        /// <summary>
        /// Gets the size of the point prim instance
        /// </summary>
        public unsafe double point_size
        {
            get
            {
                ThrowIfNull();
                sdc.POINT_NODE* point = (sdc.POINT_NODE*)this.prim;
                return point->point_size;
            }
        }

        /// <summary>
        /// Gets the point border color
        /// </summary>
        public unsafe SS_RGB point_rgb
        {
            get
            {
                ThrowIfNull();
                sdc.POINT_NODE* point = (sdc.POINT_NODE*)this.prim;
                return new SS_RGB(point->point_rgb);
            }
        }

        /// <summary>
        /// Gets a human readable name for the point prim
        /// </summary>
        public override string Type
        {
            get { return "point"; }
        }
    }
}
