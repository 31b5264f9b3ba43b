/*
 * Carries a xap package stream and the URI string it came from through package events; both values
 * are set once in the constructor and stay read-only.
 */
using System;
using System.IO;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Util
{
    /// <summary>
    /// Event Arguments for events involving xap packages.
    /// </summary>
    public class PackageEventArgs : EventArgs
    {
        public PackageEventArgs(Stream packageStream, string packageUri)
        {
            this.PackageStream = packageStream;
            this.PackageUri = packageUri;
        }

        public Stream PackageStream { get; private set; }

        public string PackageUri { get; private set; }
    }
}
