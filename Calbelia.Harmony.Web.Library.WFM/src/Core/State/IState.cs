/*
 * A keyed, typed state store that raises property-change notifications and exposes its dictionary
 * and a list of known types.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
	public interface IState: INotifyPropertyChanged
	{
		void SetState<T>(string key, T value);

		T GetState<T>(string key);

		void RemoveState(string key);

		Dictionary<string, object> Dict
		{
		    set;get;
		}

		 void Copy(IState state);

         void AddKnownType(System.Type type);

         List<System.Type> KnownTypes
		{
			set;
			get;
		}
	}
}
