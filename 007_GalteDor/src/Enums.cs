namespace GalteDor
{
    /// <summary>
    /// Which edge of an ObberaButton is drawn skewed.
    /// </summary>
    public enum SkewedEdge
    {
        None,
        Left,
        Right
    }

    /// <summary>
    /// Which edge of an ObberaMainTaskBarButton has rounded corners.
    /// </summary>
    public enum RoundedCornersEdge
    {
        None,
        Left,
        Right
    }

    /// <summary>
    /// Rounded side of an ObberaRadioGroupButton: the first button of a group is rounded left,
    /// the last right, those between not at all.
    /// </summary>
    public enum RadioButtonRoundedCorner
    {
        None,
        Left,
        Right
    }

    /// <summary>
    /// Look of an ObberaMainPageButton.
    /// </summary>
    public enum MainPageButtonStyle
    {
        Standard
    }

    /// <summary>
    /// Which way the up and down buttons of an ObberaGridSplitter point: up/down for a splitter
    /// between rows, left/right for one between columns.
    /// </summary>
    public enum GridSplitterButtonDirection
    {
        UpDown,
        LeftRight
    }
}
