/*
 * Gathers process-level start-up helpers in a singleton: restricting the current process's access
 * control, recording which thread is the main one, and setting up single-instance IPC.
 * SecureProcess edits the process security descriptor unless security is skipped or the process is
 * elevated. InitMainThreadVerifier must run on the main thread before VerifyMainThread can reject
 * calls from other threads; before that, verification only logs an error. InitSingleInstanceIpc
 * creates or detects the named instance window. Judging only by the last command-line argument, it
 * forwards an activation type to a running instance and returns a flag the caller acts on.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Threading;
using System.Windows.Interop;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Brimerix.Patterns;
using Brimerix.UiCommon;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Reflection.Emit;

using Logger = Brimerix.UiCommon.Logger;

namespace Brimerix.WebPhoneClient
{
    public class ProcessUtils : Singleton<ProcessUtils>
    {
        /// <summary>
        /// InitSingleInstanceIpc compares only the last argument against the quit, startup and
        /// preinstall switches.
        /// </summary>
        internal const string ARGUMENT_QUIT = "/quit";
        internal const string ARGUMENT_STARTUP = "/startup";
        internal const string ARGUMENT_WELCOME = "/welcome";
        internal const string ARGUMENT_PREINSTALL = "/preinstall";
        internal const string ARGUMENT_TOASTWELCOME = "/toastwelcome";
        internal const string ARGUMENT_UPDATE_BT_DRIVERS_ADMIN = "/update_bt_drivers_admin";

        /// <summary>
        /// Static and used only in the error log in VerifyMainThread; the check itself relies on
        /// _mainThreadObj.
        /// </summary>
        private static int _mainThreadId = -1;
        /// <summary>
        /// Holds a value only on the thread that ran InitMainThreadVerifier; IsValueCreated is
        /// false on any other thread, which is how VerifyMainThread detects them.
        /// </summary>
        private ThreadLocal<object> _mainThreadObj;
        private SingleInstanceIpcWindow _singletonWindow;

        /// <summary>
        /// Restricts access to the current process to protect it against DLL injection.
        /// </summary>
        public bool SecureProcess()
        {
            bool skipSecurity = ProcessSecurity.SkipSecurity("process protection");

            // Elevated or skipped processes return true without touching the descriptor; otherwise
            // retVal starts false and only the current user's rule can turn it true.
            bool retVal = skipSecurity || ProcessSecurity.IsElevated;

            if (!retVal)
            {
                // remove standard rights and VM write access for the current user and deny them for everyone
                var processSecurity = new ProcessSecurity(Process.GetCurrentProcess().SafeHandle);
                foreach (ProcessAccessRule accessRule in processSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                {
                    // Only the first rule whose SID equals the current user's SID is rewritten;
                    // its inheritance, propagation and control type are copied unchanged.
                    if (accessRule.IdentityReference.Value.Equals(WindowsIdentity.GetCurrent().User.Value))
                    {
                        var newAccessRule = (ProcessAccessRule)processSecurity.AccessRuleFactory(
                            accessRule.IdentityReference, 
                            (int) accessRule.ProcessAccessRights & ~0xF0020,
                            accessRule.IsInherited, 
                            accessRule.InheritanceFlags, 
                            accessRule.PropagationFlags,
                            accessRule.AccessControlType);
                        bool unused;
                        bool modified = processSecurity.ModifyAccessRule(AccessControlModification.Reset, newAccessRule, out unused);
                        // Success needs both the reset to apply and the modification flag to be
                        // set; if the user has no rule, the false set above stays.
                        retVal = unused && modified;
                        break;
                    }
                }
                // The World deny rule is added, and SaveChanges runs, even when no rule for the
                // current user was found, so the method can return false while the deny rule is
                // still written.
                processSecurity.AddAccessRule((ProcessAccessRule) processSecurity.AccessRuleFactory(new SecurityIdentifier(WellKnownSidType.WorldSid, null), 
                    0xF0020, false, InheritanceFlags.None, 
                    PropagationFlags.None, AccessControlType.Deny));
                processSecurity.SaveChanges(Process.GetCurrentProcess().SafeHandle);
            }

            return retVal;
        }

        public void InitMainThreadVerifier()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
            // VerifyMainThread reads only IsValueCreated and never triggers this factory;
            // assigning Value on the next line is what marks this thread as having a value.
            _mainThreadObj = new ThreadLocal<object>(() => new object());
            _mainThreadObj.Value = new object();
        }

        /// <summary>
        /// Throws if not called on the main thread.
        /// </summary>
        public void VerifyMainThread()
        {
            if (_mainThreadObj == null)
            {
                // The stack trace is captured so the log shows which caller reached the check
                // before InitMainThreadVerifier ran.
                string stackTrace = Environment.StackTrace;
                if (stackTrace == null || String.IsNullOrEmpty(stackTrace))
                {
                    stackTrace = "<Not Available>";
                }

                bool appCurrentIsNull = ((App) App.Current == null);
                bool currentThreadIsNull = Thread.CurrentThread == null;
                int? managedTid = Thread.CurrentThread?.ManagedThreadId;

                // NOTE: the verifier may not be initialized here; do not throw, log the issue as a suppressed error
                Logger.Log(level_enum.err, $"Error [Suppressed] in VerifyMainThread(): (App)Current)?._mainThreadObj == null, (App)CurrentIsNull: {appCurrentIsNull}, CurrentThreadIsNull: ${currentThreadIsNull}, managedTid: {managedTid}, mainTid: {_mainThreadId}, Stack Trace:\n{stackTrace}");
            }

            // With a null _mainThreadObj the expression is null, not false, so an uninitialized
            // verifier never throws; once initialized, any thread other than the initializing one
            // throws.
            if (_mainThreadObj?.IsValueCreated == false)
            {
                throw new InvalidOperationException("Must call on main thread");
            }
        }

        public bool InitSingleInstanceIpc(string[] args, SingleInstanceIpcWindow.OnActivate OnActivate, out bool sameFlavor)
        {
            _singletonWindow = SingleInstanceIpcWindow.CreateInstanceWindow("WebPhoneClient", OnActivate, out sameFlavor);
            // Only the last argument counts: {"/startup", "/quit"} is treated as a quit request,
            // while {"/quit", "/startup"} is not.
            bool quitship = (args.Length > 0 && args[args.Length - 1] == ARGUMENT_QUIT);
            if (_singletonWindow == null)
            {
                // existing instance
                if (sameFlavor)
                {
                    // A second instance started with /startup sends Startup; otherwise it sends
                    // Quitship for /quit and Default for anything else.
                    if (args.Length > 0 && args[args.Length - 1] == ARGUMENT_STARTUP)
                    {
                        SingleInstanceIpcWindow.NotifySecondInstance(SingleInstanceIpcWindow.ActivationType.Startup);
                    }
                    else
                    {
                        SingleInstanceIpcWindow.ActivationType actType = SingleInstanceIpcWindow.ActivationType.Default;
                        if (quitship)
                            actType = SingleInstanceIpcWindow.ActivationType.Quitship;
                        SingleInstanceIpcWindow.NotifySecondInstance(actType);
                    }
                }
                // Whenever another instance already owns the window this returns true, whether or
                // not a notification was sent; a different flavor sends none.
                return true;
            }
            else
            {
                // A first instance launched with /quit or /preinstall closes and drops its window
                // at once; with /preinstall the method still returns false.
                if (quitship || (args.Length > 0 && args[args.Length-1] == ARGUMENT_PREINSTALL))
                {
                    _singletonWindow.Close();
                    _singletonWindow = null;
                }
                else
                {
                    _singletonWindow.OnStringMessage += (type, message) => Logger.Log("OnStringMessage: Type=" + type + ", message=" + message);
                }
            }

            // For a first instance this is true only for /quit; for example, no arguments or
            // /welcome return false.
            return quitship;
        }
    }
}
