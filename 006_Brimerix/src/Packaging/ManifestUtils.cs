/*
 * Reads values from the installed package's AppxManifest.xml, which is loaded from disk again on
 * every call. GetAlias and GetAppServiceName ask GetAttribute for one attribute of the first
 * element with a given namespace and name. On any failure they return null rather than throwing.
 */
using Brimerix.Errors;
using Brimerix.UiCommon;
using System;
using System.Linq;
using System.Xml.Linq;
using Windows.ApplicationModel;

namespace Brimerix.Packaging
{
    /// <summary>
    /// Helper to access manifest xml
    /// </summary>
    public static class ManifestUtils
    {
        /// <summary>
        /// Get alias of current package
        /// </summary>
        /// <returns></returns>
        public static string GetAlias()
        {
            // Alias attribute of the first uap5 ExecutionAlias element, or null.
            return GetAttribute("http://schemas.microsoft.com/appx/manifest/uap5/windows10", "ExecutionAlias", "Alias")?.Value;
        }

        /// <summary>
        /// Get App service name of current package
        /// </summary>
        /// <returns></returns>
        public static string GetAppServiceName()
        {
            // Name attribute of the first uap AppService element, or null.
            return GetAttribute("http://schemas.microsoft.com/appx/manifest/uap/windows10", "AppService", "Name")?.Value;
        }

        /// <summary>
        /// The namespace must match the manifest's xmlns exactly, because XName compares both
        /// namespace and local name.
        /// </summary>
        private static XElement GetNode(string @namespace, string name)
        {
            try
            {
                XDocument manifestDocument = XDocument.Load(Package.Current.InstalledLocation.Path + "/AppxManifest.xml", LoadOptions.None);
                XNamespace xNamespace = XNamespace.Get(@namespace);

                // First throws when no element matches. The catch below logs that, and the method
                // returns null.
                return manifestDocument?.Root.Descendants(xNamespace + name)?.First();
            }
            catch (Exception ex)
            {
                Logger.Log("Exception trying to capture node name " + name + " from manifest. exception=" + ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Null when the node is missing or doesn't carry the attribute.
        /// </summary>
        private static XAttribute GetAttribute(string @namespace, string nodeName, string attributeName)
        {
            return GetNode(@namespace, nodeName)?.Attribute(attributeName);
        }
    }
}
