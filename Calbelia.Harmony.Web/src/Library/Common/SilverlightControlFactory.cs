using System.Windows;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// This class exists so that the DP engines default controls can be unit tested without instantiating controls 
    /// Instantiating controls in a unit test will run the whole application in the test body thread. Yeah.
    /// </summary>
    public class SilverlightControlFactory
    {

        /// <summary>
        /// Keeps the new T() call in one place behind a static method.
        /// </summary>
        public static T CreateControl<T>() where T : UIElement, new() { return new T(); }
    }
}
