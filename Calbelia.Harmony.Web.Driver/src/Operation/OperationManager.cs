/*
 * Runs device operations on units, keyed by an operation name. DoOperation refuses the request if
 * a unit with the same identifier already has an operation in m_Operations. Otherwise it maps the
 * name to a built-in operation type, or any other name to an ArbitraryOperation. Each starter
 * builds the operation, may attach the unit's operation data, and calls StartOperation.
 * StartOperation records the operation, pauses the unit manager and queues the ROM builder and
 * remote tasks on the unit. OperationCompleted undoes this by removing the entry, clearing the
 * unit's data and resuming the unit manager; the events fire only for UIAware operations.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Download;
using Calbelia.Harmony.Web.Driver.Task;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Keeps at most one running operation per unit and raises start, progress and completion
    /// events for operations marked UIAware.
    /// </summary>
    public class OperationManager : IOperationManager
    {
        /// <summary>
        /// Raised synchronously at the end of StartOperation, after both tasks are queued, so a
        /// handler runs inside the DoOperation call that started the operation.
        /// </summary>
        public event EventHandler<OperationEventArgs> OperationStartedEventHandler;
        /// <summary>
        /// Raised from OperationInProgress only when the operation is UIAware and a handler is
        /// attached; other progress reports are dropped.
        /// </summary>
        public event EventHandler<OperationEventArgs> OperationInProgressEventHandler;
        /// <summary>
        /// Raised last in OperationCompleted. By then the operation has been removed, the unit's
        /// data cleared and the unit manager resumed, so a handler finds the unit free for another
        /// DoOperation.
        /// </summary>
        public event EventHandler<OperationEventArgs> OperationCompletedEventHandler;

        /// <summary>
        /// One entry is added per StartOperation call and removed only by OperationCompleted.
        /// DoOperation's check keeps at most one entry per UnitIdentifier, and nothing else here
        /// removes duplicates.
        /// </summary>
        private Collection<OperationBase> m_Operations = new Collection<OperationBase>();
        private UnitManager m_UnitManager;
        public OperationManager(UnitManager unitManager)
        {
            // Stored without a null check. It is used for Pause and Resume around every operation
            // and for its ROM template manager in arbitrary operations, so a null would only fail
            // once an operation starts.
            this.m_UnitManager = unitManager;
        }

        /// <summary>
        /// Matches by the unit's Equals, whereas the private overload below matches by
        /// UnitIdentifier.
        /// </summary>
        public OperationBase GetOperation(UnitImplementation unit)
        {
            // A linear scan that returns the first match and null when nothing matches, including
            // when the list is empty.
            foreach (OperationBase operation in m_Operations)
            {
                if (operation.Unit.Equals(unit))
                {
                    return operation;
                }
            }
            return null;
        }


        private void StartIdentifyRemote(IExtendedUnit unit)
        {
            // Every starter passes this manager into the operation's constructor and then calls
            // StartOperation exactly once for it.
            OperationBase operation = new IdentifyRemote(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartToggleDebugMode(IExtendedUnit unit)
        {
            // Like the other starters that skip PopulateOperationData, this ignores
            // unit.OperationData, yet OperationCompleted still clears that data when the operation
            // ends.
            OperationBase operation = new ToggleDebug(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartConnectivityCheck(IExtendedUnit unit)
        {
            OperationBase operation = new ConnectivityCheck(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartUserConfigurationUpdate(IExtendedUnit unit)
        {
            OperationBase operation = new UserConfigurationUpdate(unit, this);
            // The operation is built before its data is attached because PopulateOperationData
            // writes into the operation's RomManager.
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartFirmwareUpgrade(IExtendedUnit unit)
        {
            OperationBase operation = new FirmwareUpgrade(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartHubFirmwareUpgrade(IExtendedUnit unit)
        {
            OperationBase operation = new HubFirmwareUpgrade(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartGetAvailableWiFiNetworks(IExtendedUnit unit)
        {
            OperationBase operation = new GetAvailableWiFiNetworks(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartGetWifiNetworkStatus(IExtendedUnit unit)
        {
            OperationBase operation = new GetWifiNetworkStatus(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartSaveWifiNetworkStatus(IExtendedUnit unit)
        {
            // DoOperation sends SaveWiFiNetwork.ConstantName here, and this starts a
            // SaveWiFiNetwork operation with the unit's operation data.
            OperationBase operation = new SaveWiFiNetwork(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartSimplePostResponse(IExtendedUnit unit)
        {
            OperationBase operation = new SimplePostResponse(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartFactoryReset(IExtendedUnit unit) 
        {
            // Factory reset gets no operation data. It goes straight to StartOperation with only
            // the ROM builder and remote tasks.
            OperationBase operation = new FactoryReset(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartFwUpdatePatch(IExtendedUnit unit) 
        {
            OperationBase operation = new FirmwareUpgradePatch(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartEnableDebugMode(IExtendedUnit unit)
        {
            OperationBase operation = new EnableDebugMode(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartSetProperties(IExtendedUnit unit)
        {
            OperationBase operation = new SetProperties(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartGetProperties(IExtendedUnit unit)
        {
            OperationBase operation = new GetProperties(unit, this);
            this.StartOperation(unit, operation);
        }

        private void StartLearnIR(IExtendedUnit unit)
        {
            OperationBase operation = new LearnIR(unit, this);
            this.StartOperation(unit, operation);
        }
        private void StartEraseRFFirmware(IExtendedUnit unit)
        {
            OperationBase operation = new EraseRFFirmware(unit, this);
            this.StartOperation(unit, operation);
        }
        /// <summary>
        /// If no template exists for the name, a ROM template is added before the operation data is
        /// set up.
        /// </summary>
        private void StartArbitaryOperation(IExtendedUnit unit, String operationName)
        {
            // The operation is constructed with the raw name before the template lookup below.
            OperationBase operation = new ArbitraryOperation(unit, this, operationName);
            try
            {
                // Called only to probe for a template: the result is discarded, and only the
                // not-found exception changes what happens next.
                unit.GetTemplate(operationName);
            }
            catch (UnitTemplateNotFoundException)
            {
                // Only UnitTemplateNotFoundException is caught. Any other failure from GetTemplate
                // or AddRomTemplate escapes DoOperation before the operation is recorded or the
                // unit manager is paused.
                m_UnitManager.RomTemplateManager.AddRomTemplate(unit, operationName);
            }
            // Data is attached only after the template question is settled, so the added ROM
            // template already exists when the download task or RomManager assignment happens.
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartSavingProvisionSettings(IExtendedUnit unit)
        {
            OperationBase operation = new SaveProvisioningSettings(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }
        private void GetProvisionStatusSettings(IExtendedUnit unit)
        {
            // This method has no Start prefix but follows the same build, populate and start
            // sequence as the other starters.
            OperationBase operation = new GetProvisioningSettingsStatus(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartSyncRemote(IExtendedUnit unit)
        {
            OperationBase operation = new SyncRemote(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartGetDeviceInfo(IExtendedUnit unit)
        {
            OperationBase operation = new GetDeviceInfo(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartGetProvisionInfo(IExtendedUnit unit)
        {
            OperationBase operation = new GetProvisionInfo(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartSaveProvisionInfo(IExtendedUnit unit)
        {
            OperationBase operation = new SaveProvisionInfo(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartGetRequest(IExtendedUnit unit)
        {
            OperationBase operation = new GetRequest(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }

        private void StartPostResponse(IExtendedUnit unit)
        {
            OperationBase operation = new PostResponse(unit, this);
            PopulateOperationData(unit, operation);
            this.StartOperation(unit, operation);
        }


        /// <summary>
        /// The unit manager is paused until OperationCompleted resumes it; the ROM builder task is
        /// queued before the remote task so the ROM exists when commands run.
        /// </summary>
        private void StartOperation(IExtendedUnit unit, OperationBase operation)
        {
            // Once added, any DoOperation for a unit with the same identifier throws until
            // OperationCompleted removes this entry.
            m_Operations.Add(operation);
            // Each StartOperation makes one Pause call, matched by a single Resume in
            // OperationCompleted for the same operation.
            m_UnitManager.Pause();
            unit.AddTask(new RomBuilderTask(operation));
            unit.AddTask(new RemoteOperationTask(operation));
            if (operation.UIAware && this.OperationStartedEventHandler != null)
            {
                // Start args are built only when the operation is UIAware and a handler is
                // attached, unlike the completed args.
                this.OperationStartedEventHandler(this, operation.CreateStartEventArgs());
            }
        }

        /// <summary>
        /// A data URI queues a download task, added before the StartOperation tasks so it runs
        /// first; otherwise inline data is handed straight to the ROM manager. With no data,
        /// nothing is set.
        /// </summary>
        private static void PopulateOperationData(IExtendedUnit unit, OperationBase operation)
        {
            // With a null OperationData, or one with neither a DataUri nor data, the operation's
            // RomManager.OperationData is left as the operation set it.
            if (unit.OperationData != null)
            {
                if (unit.OperationData.DataUri != null)
                {
                    // A DataUri takes precedence: GetData is not consulted, and the download task
                    // receives the operation rather than the data object.
                    unit.AddTask(new DownloadOperationDataTask(operation));
                }
                else
                {
                    if (unit.OperationData.GetData() != null)
                    {
                        // Inline data is assigned only when GetData returns non-null, so an
                        // OperationData present but empty attaches nothing.
                        operation.RomManager.OperationData = unit.OperationData;
                    }
                }
            }
        }

        #region IOperationManager

        UnitManager IOperationManager.UnitManager
        {
            get { return m_UnitManager; }
        }

        void IOperationManager.OperationInProgress(OperationBase operation)
        {
            // As with the other events, non-UIAware operations report progress without any event
            // args being built.
            if (operation.UIAware && this.OperationInProgressEventHandler != null)
            {
                this.OperationInProgressEventHandler(this, operation.CreateProgressEventArgs());
            }
        }

        void IOperationManager.OperationCompleted(OperationBase operation)
        {
            // Removing first lets a handler start a new operation on this unit without hitting the
            // one-per-unit check.
            this.m_Operations.Remove(operation);
            // Assumes the unit always has OperationData here; a null would throw before Resume.
            operation.Unit.OperationData.Clear();
            // Resumes the unit manager paused in StartOperation. This happens after the list
            // removal and the data clear, so resumed work sees neither the finished operation nor
            // its data.
            this.m_UnitManager.Resume();
            // Unlike the start and progress paths, the completed args are created whether or not
            // the operation is UIAware or any handler is attached.
            OperationEventArgs e = operation.CreateCompletedEventArgs();
            if (operation.UIAware && this.OperationCompletedEventHandler != null)
            {
                this.OperationCompletedEventHandler(this, e);
            }
        }

        void IOperationManager.DoOperation(IExtendedUnit unitImplementation, String operationName)
        {
            // A second operation on a unit with one still running is refused.
            if (this.GetOperation(unitImplementation) != null)
            {
                // Thrown before any starter runs. A refused request leaves the running operation,
                // its queued tasks and the unit manager's paused state untouched.
                throw new OperationException(OperationException.ConstantErrDs5013);
            }
            
            // String switch cases match exactly and case-sensitively. For example, a name that
            // differs from a constant only in letter case falls through to the default arbitrary
            // path.
            switch (operationName)
            {
                case IdentifyRemote.ConstantName:
                    this.StartIdentifyRemote(unitImplementation);
                    break;
                case ConnectivityCheck.ConstantName:
                    this.StartConnectivityCheck(unitImplementation);
                    break;
                case UserConfigurationUpdate.ConstantName:
                    this.StartUserConfigurationUpdate(unitImplementation);
                    break;
                case FirmwareUpgrade.ConstantName:
                    this.StartFirmwareUpgrade(unitImplementation);
                    break;
                case HubFirmwareUpgrade.ConstantName:
                    this.StartHubFirmwareUpgrade(unitImplementation);
                    break;
                case LearnIR.ConstantName:
                    this.StartLearnIR(unitImplementation);
                    break;
                case GetAvailableWiFiNetworks.ConstantName:
                    this.StartGetAvailableWiFiNetworks(unitImplementation);
                    break;
                case SetProperties.ConstantName:
                    this.StartSetProperties(unitImplementation);
                    break;
                case GetProperties.ConstantName:
                    this.StartGetProperties(unitImplementation);
                    break;
                case GetWifiNetworkStatus.ConstantName:
                    this.StartGetWifiNetworkStatus(unitImplementation);
                    break;
                case SaveWiFiNetwork.ConstantName:
                    this.StartSaveWifiNetworkStatus(unitImplementation);
                    break;
                // A few types expose their name under a longer constant instead of ConstantName.
                // Every case still calls exactly one starter.
                case SaveProvisioningSettings.ConstantNameSaveProvisionSettings:
                    this.StartSavingProvisionSettings(unitImplementation);
                    break;
                case GetProvisioningSettingsStatus.ConstantNameGetProvisionStatus:
                    this.GetProvisionStatusSettings(unitImplementation);
                    break;
                case SyncRemote.ConstantName:
                    this.StartSyncRemote(unitImplementation);
                    break;
                case GetDeviceInfo.ConstantName:
                    this.StartGetDeviceInfo(unitImplementation);
                    break;
                case GetProvisionInfo.ConstantNameGetProvisionInfo:
                    this.StartGetProvisionInfo(unitImplementation);
                    break;
                case SaveProvisionInfo.ConstantNameSaveProvisionInfo:
                    this.StartSaveProvisionInfo(unitImplementation);
                    break;
                case GetRequest.ConstantNameGetRequest:
                    this.StartGetRequest(unitImplementation);
                    break;
                case PostResponse.ConstantNamePostResponse:
                    this.StartPostResponse(unitImplementation);
                    break;
                case SimplePostResponse.ConstantName:
                    this.StartSimplePostResponse(unitImplementation);
                    break;
                case FactoryReset.ConstantName:
                    this.StartFactoryReset(unitImplementation);
                    break;
                case EnableDebugMode.ConstantName:
                    this.StartEnableDebugMode(unitImplementation);
                    break;
                case FirmwareUpgradePatch.ConstantName :
                    this.StartFwUpdatePatch(unitImplementation);
                    break;
                case ToggleDebug.ConstantName:
                    this.StartToggleDebugMode(unitImplementation);
                    break;
                case EraseRFFirmware.ConstantName:
                    this.StartEraseRFFirmware(unitImplementation);
                    break;
                // Any unrecognised name runs as an arbitrary template-driven operation, so a
                // mistyped name does not fail here.
                default:
                    // An unknown name can add a ROM template to the unit before the operation
                    // starts, so it changes the unit's templates as well as queuing tasks.
                    this.StartArbitaryOperation(unitImplementation, operationName);
                    break;
            }
        }

        void IOperationManager.CancelOperation(IExtendedUnit unitImpl, String operationName)
        {
            // Uses the same identifier-based lookup as DoOperation, so cancellation targets
            // whatever operation holds that unit identifier.
            OperationBase operation = GetOperation(unitImpl);
            if (operation != null)
            {
                // Cancels only when the name matches the running operation; a mismatch is silently
                // ignored.
                if (operation.Name == operationName)
                {
                    // Cancel does not remove the operation from m_Operations here. The unit stays
                    // busy for DoOperation until OperationCompleted is called for this operation.
                    operation.Cancel();
                }
            }
        }

        /// <summary>
        /// Two distinct unit objects with the same UnitIdentifier count as the same unit here. This
        /// differs from the public overload, which matches by Equals on the unit.
        /// </summary>
        private OperationBase GetOperation(IExtendedUnit unitImpl)
        {
            foreach (OperationBase operation in m_Operations)
            {
                // Uses Equals on the identifier values, not reference comparison, so equal
                // identifiers held in separate objects still match.
                if (operation.Unit.UnitIdentifier.Equals(unitImpl.UnitIdentifier))
                {
                    return operation;
                }
            }
            return null;
        }

        #endregion
    }
}
