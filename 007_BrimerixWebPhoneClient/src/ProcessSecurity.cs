using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.Properties;
using Microsoft.Win32;

namespace Brimerix.WebPhoneClient
{
    /// <summary>
    /// The access control list of a process, read from and written back through its handle.
    /// </summary>
    public class ProcessSecurity : NativeObjectSecurity
    {
        /// <summary>
        /// True when this process runs with administrator rights.
        /// </summary>
        public static bool IsElevated
        {
            get
            {
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }

        /// <summary>
        /// True when the given protection is configured to be skipped: a nonzero value of that
        /// name under the program's internal key in HKEY_LOCAL_MACHINE, which only an
        /// administrator can write.
        /// </summary>
        public static bool SkipSecurity(string protection)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Resources._Fixed_InternalRegPath))
            {
                bool skip = key?.GetValue(protection) is int value && value != 0;
                Logger.Log(protection + " skipped=" + skip);
                return skip;
            }
        }

        public ProcessSecurity(SafeHandle processHandle)
            : base(false, ResourceType.KernelObject, processHandle, AccessControlSections.Access)
        {
        }

        public override Type AccessRightType => typeof(ProcessAccessRights);

        public override Type AccessRuleType => typeof(ProcessAccessRule);

        public override Type AuditRuleType => typeof(AuditRule);

        public override AccessRule AccessRuleFactory(IdentityReference identityReference, int accessMask, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AccessControlType type)
        {
            return new ProcessAccessRule(identityReference, (ProcessAccessRights)accessMask, isInherited, inheritanceFlags, propagationFlags, type);
        }

        /// <summary>
        /// Only access rules are read and written here.
        /// </summary>
        public override AuditRule AuditRuleFactory(IdentityReference identityReference, int accessMask, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AuditFlags flags)
        {
            throw new NotSupportedException();
        }

        public void AddAccessRule(ProcessAccessRule rule)
        {
            base.AddAccessRule(rule);
        }

        /// <summary>
        /// Writes the access rules back to the process.
        /// </summary>
        public void SaveChanges(SafeHandle processHandle)
        {
            Persist(processHandle, AccessControlSections.Access);
        }
    }

    public class ProcessAccessRule : AccessRule
    {
        public ProcessAccessRule(IdentityReference identityReference, ProcessAccessRights rights, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AccessControlType type)
            : base(identityReference, (int)rights, isInherited, inheritanceFlags, propagationFlags, type)
        {
        }

        public ProcessAccessRights ProcessAccessRights => (ProcessAccessRights)AccessMask;
    }

    /// <summary>
    /// The rights SecureProcess takes away: writing another process's memory and the standard
    /// rights (0xF0020 together).
    /// </summary>
    [Flags]
    public enum ProcessAccessRights
    {
        VmWrite = 0x20,
        Delete = 0x10000,
        ReadControl = 0x20000,
        WriteDac = 0x40000,
        WriteOwner = 0x80000,
    }
}
