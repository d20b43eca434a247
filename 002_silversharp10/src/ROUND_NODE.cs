using System;
using System.Runtime.CompilerServices;

namespace SilverSharp
{
    /// <summary>
    /// Represents an instance of the round or arc prim.
    /// </summary>
    public sealed class ROUND_NODE : PRIM_NODE
    {
        /// <summary>
        /// Describes the round type
        /// </summary>
        public enum RoundTypes 
        { 
            /// <summary>
            /// round_type below is cast straight to this enum, so native values other than 1 and 2
            /// pass through as unnamed members.
            /// </summary>
            Circle = 1, 
            Arc = 2
        }

        public readonly SURFACE_NODE sn;
        public readonly System.ValueType texture;
        public readonly SS_XYZ CenterPoint;

        /// <summary>
        /// Returns an opaque pointer to the internal prim instance
        /// </summary>
        [SpecialName()]
        internal unsafe sdc.ROUND_NODE* op_Implicit()
        {
            // Reinterprets the base prim pointer. The fields read through it are only meaningful
            // when that prim is a round.
            return (sdc.ROUND_NODE*)this.prim;
        }

        /// <summary>
        /// Returns the list of hole prims in this prim
        /// </summary>
        public unsafe override PrimList Holes
        {
            get
            {
                // A null prim gives an empty hole list here, not an exception as in the accessors
                // further down.
                sdc.ROUND_NODE* round_prim = (sdc.ROUND_NODE*)this.prim;
                if (round_prim != null)
                    return PrimList.FromFirstPrim(round_prim->first_hole);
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
                sdc.ROUND_NODE* round_prim = (sdc.ROUND_NODE*)this.prim;
                if (round_prim != null)
                    return PRIM_NODE.FromPrim(round_prim->first_hole);
                // With no prim, null is returned instead of throwing.
                return null;
            }
        }

        /// <summary>
        /// Gets the horizontal vector of this prim
        /// </summary>
        public unsafe SS_XYZ horizontal
        {
            get
            {
                // This and every accessor below call ThrowIfNull before dereferencing prim.
                ThrowIfNull();
                // The address of the field embedded in the native node is passed, not a value read
                // from it.
                return new SS_XYZ(&((sdc.ROUND_NODE*)this.prim)->horizontal);
            }
        }

        /// <summary>
        /// Gets the vertical attribute of the round prim
        /// </summary>
        public unsafe SS_XYZ vertical
        {
            get
            {
                ThrowIfNull();
                return new SS_XYZ(&((sdc.ROUND_NODE*)this.prim)->vertical);
            }
        }

        /// <summary>
        /// Gets the center point index of the round prim
        /// </summary>
        public unsafe uint center
        {
            get
            {
                ThrowIfNull();
                sdc.ROUND_NODE* round_prim = (sdc.ROUND_NODE*)this.prim;
                return round_prim->centre;
            }
        }

        /// <summary>
        /// Gets the starting angle of the round/arc prim
        /// </summary>
        public unsafe double start_angle
        {
            get
            {
                ThrowIfNull();
                sdc.ROUND_NODE* round_prim = (sdc.ROUND_NODE*)this.prim;
                return round_prim->start_angle;
            }
        }

        /// <summary>
        /// Gets the ending angle of the round prim instance
        /// </summary>
        public unsafe double stop_angle
        {
            get
            {
                ThrowIfNull();
                sdc.ROUND_NODE* round_prim = (sdc.ROUND_NODE*)this.prim;
                return round_prim->stop_angle;
            }
        }

        /// <summary>
        /// Gets the fill color of this prim
        /// </summary>
        public unsafe SS_RGB surface_rgb
        {
            get
            {
                ThrowIfNull();
                return new SS_RGB(((sdc.ROUND_NODE*)this.prim)->surface_rgb);
            }
        }

        /// <summary>
        /// Gets the border color of this prim
        /// </summary>
        public unsafe SS_RGB round_rgb
        {
            get
            {
                ThrowIfNull();
                return new SS_RGB(((sdc.ROUND_NODE*)this.prim)->round_rgb);
            }
        }

        /// <summary>
        /// Gets the fill pattern attribute of this prim
        /// </summary>
        public unsafe uint surface_pattern_number
        {
            get
            {
                ThrowIfNull();
                sdc.ROUND_NODE* round_node = (sdc.ROUND_NODE*)this.prim;
                return round_node->surface_pattern_number;
            }
        }

        /// <summary>
        /// Gets the outlining width style index
        /// </summary>
        public unsafe WidthStyle round_width_style
        {
            get
            {
                ThrowIfNull();
                return new WidthStyle(((sdc.ROUND_NODE*)this.prim)->round_width_style);
            }
        }

        /// <summary>
        /// Gets the round type attribute of the round prim instance
        /// </summary>
        public unsafe ROUND_NODE.RoundTypes round_type
        {
            get
            {
                ThrowIfNull();
                sdc.ROUND_NODE* round_node = (sdc.ROUND_NODE*)this.prim;
                // The value is not checked against the defined members before the cast.
                return (ROUND_NODE.RoundTypes)(round_node->round_type);
            }
        }

        /// <summary>
        /// Gets a human readable name for the round/arc prim
        /// </summary>
        public override unsafe string Type
        {
            get 
            {
                ThrowIfNull();
                // The name comes from the PM_CIRCLE bit in the first int of the node, not from
                // round_type. Any round without that bit is reported as "arc".
                return ((*((int*)prim) & (int)OBJECT_NODE.PrimitiveBits.PM_CIRCLE) != 0) ? "circle" : "arc"; 
            }
        }

    }
}
