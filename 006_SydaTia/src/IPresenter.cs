namespace SydaTia
{
    /// <summary>
    /// Marker for the presenter a view is given through IView.SetPresenter.
    /// </summary>
    public interface IPresenter
    {
    }
}
