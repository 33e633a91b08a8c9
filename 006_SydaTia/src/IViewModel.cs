namespace SydaTia
{
    /// <summary>
    /// Marker for the view model a view is given through IView.SetModel.
    /// </summary>
    public interface IViewModel
    {
    }
}
