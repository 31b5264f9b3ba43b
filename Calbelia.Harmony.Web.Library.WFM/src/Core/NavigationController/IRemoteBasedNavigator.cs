/*
 * Turns a view name and navigation string into a result string, optionally given a state list.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
	public interface IRemoteBasedNavigator
	{
		string Navigate(string viewName, string navigateString);

		string Navigate(string viewName, string navigateString, StateList stateList);
	}
}
