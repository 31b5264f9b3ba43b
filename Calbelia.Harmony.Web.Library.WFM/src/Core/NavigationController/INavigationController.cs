/*
 * Maps a view model's navigation input to a result string and exposes a replaceable chain of
 * navigators.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
	public interface INavigationController 
	{
		string ResolveNavigation(ViewModel sender, string input);
		
		NavigationChainOfResponsibility Navigators { get; set; }
	}
}
