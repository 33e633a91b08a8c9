/*
 * Names the selectable color schemes, including a user-defined one.
 */
namespace Obbera.Page.Graph
{
 public enum ColorSchemeType
 {
  /// <summary>
  /// Numbering starts at 1, so the default value 0 matches no named scheme.
  /// </summary>
  SystemColor = 1,
  Office2003Blue,
  Office2003Silver,
  Office2003Olive,
  Office2007Blue,
  Office2007Black,
  Office2007Silver,
  Office2007User,
 }
}
