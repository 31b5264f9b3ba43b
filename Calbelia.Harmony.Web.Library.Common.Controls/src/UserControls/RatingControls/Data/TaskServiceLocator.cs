namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.Data
{
  using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.ViewModels;
  using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

  /// <summary>
  /// A class for getting instances of ViewModels. It makes use of the Ninject DI container.
  /// </summary>
  public class TaskServiceLocator
  {
    /// <summary>
    /// Each read asks the container for the view model, so the scope configured there decides
    /// whether bindings share one instance.
    /// </summary>
    public RatingControlViewModel RatingControlViewModel
    {
      get
      {
        return Get<RatingControlViewModel>();
      }
    }

    /// <summary>
    /// Gets an instacne of a class registered in the Ninject configuration file.
    /// </summary>
    /// <typeparam name="T">The type to get an instance of.</typeparam>
    /// <returns>An instance of type T.</returns>
    public static T Get<T>()
    {
      return ServiceLocator.GetInstance().Get<T>();
    }
  }
}
