/*
 * Pen line styles with explicit values, from 0 for solid to 4 for dash-dot-dot.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace Obbera.Page.Graph
{
 internal enum PenStyles { PS_SOLID = 0, PS_DASH = 1, PS_DOT = 2, PS_DASHDOT = 3, PS_DASHDOTDOT = 4 }
}
