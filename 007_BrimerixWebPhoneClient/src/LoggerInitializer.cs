/*
 * Installs the SwigLogger backend, copies level, privacy flag, header and log folder into Common,
 * then enables Logger and writes one startup line. That line holds the version, command line,
 * level, privacy flag and boot time. App calls Init once per process, on the elevated path or
 * after the single-instance check.
 */
using System;
using System.Reflection;
using Brimerix.Swig.common;
using Brimerix.Os;
using Brimerix.UiCommon;
using Windows.Storage;
using level_enum = Brimerix.UiCommon.level_enum;

namespace Brimerix.WebPhoneClient
{
    internal sealed class LoggerInitializer
    {
        internal static void Init()
        {
            Logger.LoggerImpl = new SwigLogger();

            level_enum_spdlog valueDebugLevel;
            bool valuePrivate;
            // As written this always yields level off and private false.
            GetPersistentLogSettings(out valueDebugLevel, out valuePrivate);

            // print this information even if the log will be off
            var log = "version=" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + "," +
                      String.Format("command line={0}, log level={1},",
                          System.Environment.CommandLine, valueDebugLevel) +
                      String.Format("private={0}, boot time={1}",
                          valuePrivate, OsUtils.GetBootTime());

            Common.log_enable_private = valuePrivate;
            Common.log_level = valueDebugLevel;
            Common.log_header = "Webphone.Desktop " + Assembly.GetExecutingAssembly().GetName().Version;
            // ApplicationData.Current needs package identity, so logs go under the package's
            // LocalCacheFolder.
            Common.log_folder = ApplicationData.Current.LocalCacheFolder.Path;

            // Enabled is turned on only after every Common setting is applied, so nothing is
            // logged with default settings.
            Logger.Enabled = true;
            
            Logger.Log(level_enum.critical, log);
        }

        private static void GetPersistentLogSettings(
            out level_enum_spdlog valueDebugLevel,
            out bool valuePrivate)
        {
            valuePrivate = false;
            valueDebugLevel = level_enum_spdlog.off;
        }
    }
}
