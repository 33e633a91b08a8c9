/*
 * Plot marker shapes, numbered 0 to 16 with no gaps.
 */
using System.Xml.Serialization;

namespace SydaTia
{
    public enum MarkerType
    {
        /// <summary>
        /// Zero is the default of an unset field, so a marker starts as None.
        /// </summary>
        None = 0,
        Plus = 1,
        Asterik = 2,
        X = 3,
        HollowSquare = 4,
        FilledSquare = 5,
        HollowTriangle = 6,
        FilledTriangle = 7,
        HollowDiamond = 8,
        FilledDiamond = 9,
        DiamondPlus = 10,
        SquareX = 11,
        SquarePlus = 12,
        HollowCircle = 13,
        FilledCircle = 14,
        CircleX = 15,
        CirclePlus = 16
    }
}
