/*
 * Bridges the driver to the page's JavaScript through the Silverlight HTML bridge, implementing
 * ISimpleDummyEngineConnector. One shared instance looks up six global functions by name when it
 * is first requested. Each interface member then invokes one of those functions. ArgumentException
 * and InvalidOperationException are mapped to ConnectorException with the engine argument or
 * invoke code, and other exceptions pass through. The command members write the returned string
 * into the SimpleDummyEngineCommand, whose setter parses it at once.
 */
using System;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.Driver.Task
{
    public sealed class JavaScriptConnector : ISimpleDummyEngineConnector
    {
        /// <summary>
        /// Created on first use of Instance and reused afterwards.
        /// </summary>
        private static JavaScriptConnector Singleton;

        // for Plug-In
        private ScriptObject m_JSInitIEPlugin = null;
        private ScriptObject m_JSGetRemote = null;
        private ScriptObject m_JSGetAttribute = null;
        private ScriptObject m_JSAddUsbDevice = null;
        private ScriptObject m_JSPerformOperation = null;
        private ScriptObject m_JSCancelCommand = null;

        private JavaScriptConnector()
        {
            // The functions are looked up only once, here; a name missing from the window leaves
            // its field null, and later changes to the page are not picked up.
            m_JSInitIEPlugin = HtmlPage.Window.GetProperty("JSInitIEPlugin") as ScriptObject;
            m_JSGetAttribute = HtmlPage.Window.GetProperty("JSGetAttribute") as ScriptObject;
            m_JSAddUsbDevice = HtmlPage.Window.GetProperty("JSAddUsbDevice") as ScriptObject;
            m_JSPerformOperation = HtmlPage.Window.GetProperty("JSPerformOperation") as ScriptObject;
            m_JSCancelCommand = HtmlPage.Window.GetProperty("JSCancelCommand") as ScriptObject;
            m_JSGetRemote = HtmlPage.Window.GetProperty("JSGetRemote") as ScriptObject;
        }

        public static ISimpleDummyEngineConnector Instance
        {
            get
            {
                // Because creation is lazy, the page's script must have defined its functions
                // before Instance is first read.
                if (JavaScriptConnector.Singleton == null)
                {
                    JavaScriptConnector.Singleton = new JavaScriptConnector();
                }
                return JavaScriptConnector.Singleton;
            }
        }

        #region SimpleDummyEngineConnector Members

        bool ISimpleDummyEngineConnector.InitPlugIn()
        {
            try
            {
                // The script's return value is unboxed directly to bool.
                return (bool)m_JSInitIEPlugin.InvokeSelf();
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }

        string ISimpleDummyEngineConnector.VersionOfPlugIn()
        {
            // Reads the plug-in version as the attribute "plugin_version" through the shared
            // attribute lookup.
            return GetPlugInAttribute("plugin_version");
        }

        string ISimpleDummyEngineConnector.GetPlugInAttribute(string key)
        {
            return GetPlugInAttribute(key);
        }

        private string GetPlugInAttribute(string key)
        {
            try
            {
                // A non-string return value yields null rather than an exception.
                return m_JSGetAttribute.InvokeSelf(key) as string;
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }
        string ISimpleDummyEngineConnector.DeviceInfo()
        {
            try
            {
                return m_JSGetRemote.InvokeSelf() as string;
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }

        void ISimpleDummyEngineConnector.AddSupportedUsbDevice(int vendorId, int productId)
        {
            try
            {
                string result = m_JSAddUsbDevice.InvokeSelf(vendorId, productId) as string;
                // The script's reply is only written to the console, not returned.
                Console.WriteLine(result);
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }

        void ISimpleDummyEngineConnector.ExecuteCommand(SimpleDummyEngineCommand command)
        {
            try
            {
                // Arguments are passed in this order. The reply is assigned to ResponseString,
                // whose setter parses it. A null or malformed reply therefore raises
                // OperationException from inside this call.
                command.ResponseString = m_JSPerformOperation.InvokeSelf(command.DeviceId, command.RequestString, command.ResponsePacketNumber, command.Timeout, command.EndPacket) as string;
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }

        void ISimpleDummyEngineConnector.QueryCommand(SimpleDummyEngineCommand command)
        {
            try
            {
                // Uses the same script function as ExecuteCommand, but with the shared query
                // string in place of the command's own request. The reply is parsed into the same
                // command object and may append further response packets.
                command.ResponseString = m_JSPerformOperation.InvokeSelf(command.DeviceId, SimpleDummyEngineCommand.QueryCommandString, command.ResponsePacketNumber, command.Timeout, command.EndPacket) as string;
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }

        void ISimpleDummyEngineConnector.CancelCommand(SimpleDummyEngineCommand command)
        {
            try
            {
                // Cancellation needs only the device id, but the reply still goes through
                // ResponseString parsing, so it must be a valid engine reply.
                command.ResponseString = m_JSCancelCommand.InvokeSelf(command.DeviceId) as string;
            }
            catch (ArgumentException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineArgument, e);
            }
            catch (InvalidOperationException e)
            {
                throw new ConnectorException(DesktopServiceCodeRepository.ConstantErrorSimpleDummyEngineInvoke, e);
            }
        }
        #endregion
    }
}
