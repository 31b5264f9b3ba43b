using System.ComponentModel;
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Task;

namespace Calbelia.Harmony.Web.Driver.Builder
{
	public class RomBuilderTask : OperationTaskBase
	{
		public RomBuilderTask(OperationBase operation)
            : base(operation)
		{
		}

		/// <summary>
		/// A cancel request moves the status away from Init, so no rom builders are created once
		/// cancel is asked.
		/// </summary>
		public override void DoWork(object sender, DoWorkEventArgs e)
		{
            // Check for cancellation, which can only occur
            // before CreateRomBuilders() is called. This is to
            // ensure that partially complete roms are not uploaded.
            if (this.Operation.Status == OperationBase.ConstantStatusInit)
            {
				this.Operation.CreateRomBuilders();
			}
		}

		public override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Only errors finish the operation here; on success, Completed is left to whatever
			// runs the roms.
			if (e.Error != null)
			{
				this.Operation.Error = e.Error;
                this.Operation.Completed();
			}
		}
	}
}
