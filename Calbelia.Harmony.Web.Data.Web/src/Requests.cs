/*
 * Command request shapes: the abstract base holds remote, device and device-name fields, and
 * TeachingRequest adds named commands, a workflow type and a device type.
 */
using System.Collections.Generic;
namespace Calbelia.Harmony.Web.Data.Web
{
	public abstract class AbstractCommandRequest
	{
		public RemoteId RemoteId{get;set;}
		public DeviceId DeviceId{get;set;}
		public string DeviceName{get;set;}
	}
	
	public class CommandInfo
	{
		public string CommandName{get;set;}
	}
	
	public class TeachingRequest: AbstractCommandRequest
	{
		public ICollection<CommandInfo> Commands{get;set;}
		public ClientWorkflowType WorkflowType{get;set;}
		public DeviceType DeviceType{get;set;}
	}
}
