/*
 * A view gets its model and its presenter through two separate setter methods.
 */
namespace SydaTia
{
	public interface IView
	{
        void SetModel(IViewModel model);
        
        void SetPresenter(IPresenter presenter);
	}
}
