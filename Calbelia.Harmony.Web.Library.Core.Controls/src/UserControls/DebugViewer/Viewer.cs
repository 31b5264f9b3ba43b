using System;
using System.Windows;
using System.Runtime.Serialization;
using System.IO.IsolatedStorage;
using System.IO;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer
{
  /// <summary>
  /// Builds an XML report of the persisted state files in the application's isolated store. Each
  /// file is read in full and deserialized into an IState, and every entry in its Dict becomes one
  /// TaskNameKeyValue element under a single root. The type list m_Types is shared by all files and
  /// calls: it is passed to the deserializer by ref and assigned to each state's KnownTypes.
  /// </summary>
  public class Viewer
  {

    /// <summary>
    /// Passed by ref so the deserializer can update it; whatever it holds carries over to later
    /// files and later calls.
    /// </summary>
    private List<Type> m_Types = new List<Type>();
    private string rootElement = "TaskNameKeyValuePairs";

    public XDocument GetDebuggingInfoDocument()
    {
      XDocument debuggingInfoDocument = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"));

      XElement root = new XElement(rootElement);
      debuggingInfoDocument.Add(root);
      using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
      {
        string[] directoryNames = store.GetDirectoryNames();

        // With no search pattern this lists only the files in the store's root, so subdirectories
        // are not read.
        string[] files = store.GetFileNames();
        for (int i = 0 ; i < files.Length ; i++)
        {
          using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(files[i].ToString() , System.IO.FileMode.OpenOrCreate , store))
          {
            // The buffer is sized to the whole file so the stream's full length is requested in
            // one Read.
            byte[] Data = new byte[stream.Length];
            stream.Read(Data , 0 , (int)(stream.Length));

            IState val = null;
            try
            {
              val = WebDataContractSerializer.Deserialize(Data , ref m_Types) as IState;
            }
            catch (SerializationException exc)
            {
              // A serialization failure stops the whole report and surfaces as a
              // PersistenceException with the same message; other exception types pass through
              // unchanged.
              throw new PersistenceException(exc.Message);
            }

            // Deserialized objects that are not an IState come back as null from the cast and are
            // skipped.
            if (val != null)
            {
              // Apply value to state
              val.KnownTypes = m_Types;
              foreach (KeyValuePair<string , object> entry in val.Dict)
              {
                object o = entry.Value;
                // A null value produces empty ObjectType and Value attributes; for example, an
                // entry ("Count", 5) gives ObjectType "System.Int32" and Value "5".
                string typeName = o == null ? string.Empty : o.GetType().ToString();
                string value = o == null ? string.Empty : o.ToString();
                debuggingInfoDocument.Element(rootElement).Add(new XElement("TaskNameKeyValue" , new XAttribute("FileName" , files[i].ToString()) , new XAttribute("ObjectType" , typeName) , new XAttribute("Key" , entry.Key) , new XAttribute("Value" , value)));
              }
            }
          }
        }
      }
      return debuggingInfoDocument;
    }

    public XDocument GetLoggingInfo()
    {
      throw new Exception("GetLoggingInfo has not been implemented");
    }
  }
  /// <summary>
  /// Carries only the message text; the exception that caused it is not kept as an inner exception.
  /// </summary>
  public class PersistenceException : Exception
  {
    public PersistenceException(string msg)
      : base(msg)
    {
    }
  }
}
