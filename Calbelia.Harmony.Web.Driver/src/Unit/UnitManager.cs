/*
 * Tracks remote controls attached through the Connector and reports their arrival, initialization
 * and removal through events. Start launches a BackgroundWorker loop that reports progress once
 * per second while not paused, and the ProgressChanged handler runs Update. Update compares the
 * connector's current device list with three collections: initialized units, supported units still
 * initializing, and failures already reported. A new supported unit becomes a candidate and starts
 * initialization through RomTemplateManager and OperationManager, and a candidate that reports
 * success moves into the cache. Connector must be set before Start, and OperationManager and
 * RomTemplateManager must be set before any supported unit appears.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Task;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Download;
using Calbelia.Harmony.Web.Driver.Utility;
using System.Threading;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    public class UnitManager
    {
        #region Member Fields

        /// <summary>
        /// This class takes care of discovery of remote controls 
        /// connected over USB
        /// </summary>
        private BackgroundWorker m_Worker = new BackgroundWorker();

        /// <summary>
        /// Holds units whose initialization has completed. Update rebuilds this map on each pass,
        /// and GetUnit looks only here. All three collections compare identifiers with
        /// RemoteIdentifierComparer.
        /// </summary>
        private Dictionary<UnitIdentifier, IUnit> m_CachedUnits = new Dictionary<UnitIdentifier, IUnit>(new UnitIdentifier.RemoteIdentifierComparer());
        /// <summary>
        /// Holds supported units that have been detected but not yet initialized. An entry stays
        /// here, and is polled on each pass, until it initializes or its device disappears.
        /// </summary>
        private Dictionary<UnitIdentifier, IUnit> m_CandidateUnits = new Dictionary<UnitIdentifier, IUnit>(new UnitIdentifier.RemoteIdentifierComparer());
        /// <summary>
        /// Holds candidates whose failure has already been reported, so the failure event goes out
        /// only once. An entry is cleared when its device disconnects, so a reconnected device can
        /// report a failure again.
        /// </summary>
        private HashSet<UnitIdentifier> m_FailedCandidates = new HashSet<UnitIdentifier>(new UnitIdentifier.RemoteIdentifierComparer());
        private IOperationManager m_OperationManager;
        private IRomTemplateManager m_RomTemplateManager;

        /// <summary>
        /// Pause clears this flag: the loop keeps running but stops requesting Update.
        /// </summary>
        private bool m_Check = true;
        /// <summary>
        /// Stop clears this flag, and the loop exits after its current one-second sleep.
        /// </summary>
        private bool m_Live = true;
        private ICollection<UnitModel> m_SupportedUnitModels;

        #endregion

        #region Public Event Methods

        public event System.EventHandler<UnitEventArgs> UnitDetected;
        public event System.EventHandler<UnitEventArgs> UnitInitialized;
        public event System.EventHandler<UnitEventArgs> UnitDisconnected;
        public event System.EventHandler<CommandProgressEventArgs> ReportCurrentCommandProgress;

        #endregion

        public UnitManager()
        {
            m_Worker.WorkerReportsProgress = true;
            m_Worker.WorkerSupportsCancellation = false;
            // Runs on a worker thread and never touches the collections itself. It only signals,
            // so Update runs in ProgressChanged, which BackgroundWorker raises through the
            // synchronization context captured by RunWorkerAsync.
            m_Worker.DoWork += (object sender, DoWorkEventArgs e) =>
                {
                    while (m_Live)
                    {
                        if (m_Check)
                        {
                            m_Worker.ReportProgress(0, null);
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                };
            m_Worker.ProgressChanged += (object sender, ProgressChangedEventArgs e) =>
                {
                    Update();
                };
            m_Worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
                {
                };
        }

        /// <summary>
        /// Resets both flags before launching the loop. RunWorkerAsync throws
        /// InvalidOperationException while the worker is still busy, so calling Start soon after
        /// Stop can fail until the previous loop has left its sleep.
        /// </summary>
        public void Start()
        {
            m_Live = true;
            m_Check = true;
            m_Worker.RunWorkerAsync();
        }

        public void Stop()
        {
            m_Live = false;
        }

        public void Pause()
        {
            m_Check = false;
        }

        public void Resume()
        {
            m_Check = true;
        }

        /// <summary>
        /// Performs one polling pass. It reads Connector.DeviceInfo, turns it into identifiers and
        /// sorts each present identifier as cached, new or candidate. It raises events for
        /// detections, initialization results and disconnections, then swaps in the rebuilt cache.
        /// </summary>
        public void Update()
        {
            Dictionary<UnitIdentifier, IUnit> updatedUnits = new Dictionary<UnitIdentifier, IUnit>(new UnitIdentifier.RemoteIdentifierComparer());
            ICollection<UnitIdentifier> identifierList = UnitFactory.CreateUnitIdentifierList(Connector.DeviceInfo());

            #region Add in new units.
            foreach (UnitIdentifier identifier in identifierList)
            {
                /* 
                 * If the unit is cached already we want to make sure we don't overwrite it here when
                 * we add in the connected units.
                 */
                if (m_CachedUnits.ContainsKey(identifier))
                {
                    // Cached units are carried into the rebuilt map unchanged, so they raise no
                    // further events.
                    updatedUnits.Add(identifier, m_CachedUnits[identifier]);
                    continue;
                }

                /*
                 * If this is a new unit we want to add it to our candidate list and try
                 * to initialize it. Once it's initialized we can add it to the cache and
                 * send out an event.
                 */
                if (!m_CandidateUnits.ContainsKey(identifier))
                {
                    IUnit unit = UnitFactory.CreateUnit(identifier, Connector);
                    IExtendedUnit extendedUnit = unit as IExtendedUnit;

                    // A unit whose model is not in the supported list is stored nowhere, so it is
                    // created and rejected again on every pass while it stays plugged in.
                    if (IsSupportedHarmonyRemote(extendedUnit)) 
                    {
                        if (UnitDetected != null)
                        {
                            UnitDetected(this, new UnitEventArgs(unit));
                        }

                        // Registered as a candidate before initialization starts, so the next pass
                        // finds it in m_CandidateUnits instead of creating it again.
                        m_CandidateUnits.Add(extendedUnit.UnitIdentifier, unit);
                        InitializeUnit(extendedUnit);
                    }
                    continue;
                }

                /* 
                 * If it's a candidate and has been initialized we send an init event. Otherwise
                 * if it has failed then we send an init event with an exception.
                 */
                IUnit candidateUnit = m_CandidateUnits[identifier];
                IExtendedUnit candidateExtendedUnit = candidateUnit as IExtendedUnit;

                // A candidate is promoted only once its initialization reports success; otherwise
                // it stays a candidate and is checked again on the next pass.
                if (candidateExtendedUnit.IsInitialized())
                {
                    m_CandidateUnits.Remove(identifier);
                    updatedUnits.Add(identifier, candidateUnit);

                    if (UnitInitialized != null)
                    {
                        UnitInitialized(this, new UnitEventArgs(candidateUnit));
                    }
                }
                else if (candidateExtendedUnit.IsInitializationFailed() && m_FailedCandidates.Add(identifier))
                {
                    if (UnitInitialized != null)
                    {
                        UnitInitialized( this, new UnitEventArgs( candidateUnit, new UnitInitializationFailedException( candidateExtendedUnit.InitializationErrorMessage ) ) );
                        candidateExtendedUnit.Terminate();
                    }
                }
            }
            #endregion

            #region Remove old units
            // Identifiers are collected first because the dictionaries cannot be modified while
            // their Keys are being enumerated.
            List<UnitIdentifier> unitsToRemove = new List<UnitIdentifier>();
            foreach (UnitIdentifier identifier in m_CachedUnits.Keys)
            {
                if (!identifierList.Contains(identifier))
                {
                    unitsToRemove.Add(identifier);
                }
            }

            foreach (UnitIdentifier identifier in m_CandidateUnits.Keys)
            {
                if (!identifierList.Contains(identifier))
                {
                    unitsToRemove.Add(identifier);
                }
            }

            IUnit removedUnit = null;
            foreach (UnitIdentifier identifier in unitsToRemove)
            {
                // Checked against the previous pass's cache, before the candidates, so each
                // missing identifier raises exactly one UnitDisconnected event.
                if (m_CachedUnits.TryGetValue(identifier, out removedUnit))
                {
                    m_CachedUnits.Remove(identifier);
                    if (UnitDisconnected != null)
                    {
                        UnitDisconnected(this, new UnitEventArgs(removedUnit));
                    }
                }
                else if (m_CandidateUnits.TryGetValue(identifier, out removedUnit))
                {
                    m_CandidateUnits.Remove(identifier);
                    m_FailedCandidates.Remove(identifier);
                    if (UnitDisconnected != null)
                    {
                        UnitDisconnected(this, new UnitEventArgs(removedUnit));
                    }
                }
            }
            #endregion

            // Replacing the map wholesale keeps exactly the units found present in this pass:
            // carried-over cached units plus newly initialized candidates.
            m_CachedUnits = updatedUnits;
        }

        public Calbelia.Harmony.Web.Driver.Task.ISimpleDummyEngineConnector Connector
        {
            get;
            set;
        }

        public IOperationManager OperationManager
        {
            get
            {
                return m_OperationManager;
            }
            set
            {
                m_OperationManager = value;
            }
        }

        public IRomTemplateManager RomTemplateManager
        {
            get
            {
                return m_RomTemplateManager;
            }
            set
            {
                m_RomTemplateManager = value;
            }
        }

        /// <summary>
        /// Stores the list that IsSupportedHarmonyRemote consults. It also registers each model's
        /// vendor and product ids, converted with StringUtility.StringToNumber, with the Connector,
        /// so Connector must be set first.
        /// </summary>
        public void SetSupportedUnitModels(ICollection<UnitModel> supportedModels)
        {
            m_SupportedUnitModels = supportedModels;

            foreach (UnitModel unitModel in m_SupportedUnitModels)
            {                
                Connector.AddSupportedUsbDevice(StringUtility.StringToNumber(unitModel.VendorId), StringUtility.StringToNumber(unitModel.ProductId));
            }
        }

        /// <summary>
        /// Returns only units that have finished initializing; candidates and unknown identifiers
        /// give null.
        /// </summary>
        public IExtendedUnit GetUnit(UnitIdentifier identifier)
        {
            IUnit unit = null;

            if (m_CachedUnits.TryGetValue(identifier, out unit))
            {
                return unit as IExtendedUnit;
            }

            return null;
        }

        /// <summary>
        /// Queries the connector directly rather than the cache, and matches a device by DeviceId
        /// alone. If the device's Id has changed, the unit is reset to the new identifier and
        /// re-keyed in the cache, so later lookups by the new identifier find it. Returns true on
        /// the first DeviceId match, and false when no identifiers come back or none match.
        /// </summary>
        public bool IsUnitConnected(IExtendedUnit unit)
        {
            string deviceList = Connector.DeviceInfo();

            ICollection<UnitIdentifier> identifiers = UnitFactory.CreateUnitIdentifierList(deviceList);

            if (identifiers != null)
            {
                foreach (UnitIdentifier identifier in identifiers)
                {
                    if (identifier.DeviceId == unit.UnitIdentifier.DeviceId)
                    {
                        /* If the identifier is different gracefully update the IExtendedUnit */
                        if (identifier.Id != unit.UnitIdentifier.Id)
                        {
                            if (m_CachedUnits.ContainsKey(unit.UnitIdentifier))
                            {
                                m_CachedUnits.Remove(unit.UnitIdentifier);
                            }

                            unit.Reset(identifier);

                            if (!m_CachedUnits.ContainsKey(identifier))
                            {
                                m_CachedUnits.Add(identifier, unit as IUnit);
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Matches through UnitModel.Equals, which compares SkinId only. As a side effect it copies
        /// the supported entry's Codename onto the unit's model. Returns false until
        /// SetSupportedUnitModels has been called.
        /// </summary>
        public bool IsSupportedHarmonyRemote(IExtendedUnit unit)
        {
            if (m_SupportedUnitModels != null)
            {
                foreach (var supportedModel in m_SupportedUnitModels)
                {
                    if (supportedModel.Equals(unit.UnitModel))
                    {
                        unit.UnitModel.Codename = supportedModel.Codename;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Acts only on a unit reporting IsNew, so a unit that is already initializing is not
        /// started twice. It marks the unit as initializing, fills its ROM templates, then starts
        /// the "identifyremote" operation. After that, Update polls IsInitialized and
        /// IsInitializationFailed on later passes.
        /// </summary>
        private void InitializeUnit(IExtendedUnit unit)
        {
            if (unit.IsNew())
            {
                unit.StartInitialization();

                /* All units need the rom templates, so lets start populating them here. */
                RomTemplateManager.PopulateUnitRomTemplates(unit);

                /* Lets go ahead and start up an identification process. */
                OperationManager.DoOperation(unit, "identifyremote");
            }
        }

        /// <summary>
        /// Passes progress from elsewhere in the assembly to ReportCurrentCommandProgress
        /// subscribers, and does nothing when there are none.
        /// </summary>
        internal void RaiseCommandCompletedEvent(CommandProgressEventArgs operationEventArgs)
        {
            if (ReportCurrentCommandProgress != null)
            {
                ReportCurrentCommandProgress(this, operationEventArgs);
            }
        }
    }
}
