/*
 * Wraps Microsoft.Win32 registry access in helpers that return bool, log any exception to
 * CFileLogger.Default instead of throwing, and close every subkey they open. Each operation has a
 * core overload that takes an open RegistryKey, plus a chain of shorter overloads that fill in
 * defaults: hive CurrentUser, view Default, and AppSubKey as the subkey. Values can be stored as
 * they are, or as XML strings produced by CXmlSerializer. On top of these, helpers probe for and
 * grant write access to SOFTWARE\Classes under LocalMachine, manage Run entries and set per-file
 * compatibility flags.
 */
using System;
using System.Data;
using Framework.Exception;
using Framework.IO;
using Framework.Logging;
using Framework.Serialization;
using Framework.Utils;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Framework.Registry
{
    public static class CRegistryHelper
    {
        /// <summary>
        /// These are the defaults for SetAccessRule: full control, inherited by child keys, as an
        /// allow rule.
        /// </summary>
        public const RegistryRights DefaultRegistryRights = RegistryRights.FullControl;
        public const InheritanceFlags DefaultInheritanceFlags = InheritanceFlags.ContainerInherit;
        public const PropagationFlags DefaultPropagationFlags = PropagationFlags.None;
        public const AccessControlType DefaultAccessControlType = AccessControlType.Allow;
        /// <summary>
        /// Values under this key in a hive name programs that Windows starts at logon.
        /// </summary>
        public static string StartupSubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// The product name and version are read once, when the class initializes, so every call in
        /// the process shares the same application subkey.
        /// </summary>
        public static string AppSubKey = @"Software\" + CIOHelper.GetEntryAssemblyProductWithVersion(false);
        public static string ClassesSubKey = @"SOFTWARE\Classes";
        /// <summary>
        /// Under this key, a value name is an executable's path and the data is a space-separated
        /// list of compatibility flags.
        /// </summary>
        public static string CompatibilityModeKey = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
        /// <summary>
        /// View picks the 32-bit or 64-bit registry view. Default follows the bitness of the
        /// running process.
        /// </summary>
        public static RegistryKey GetRegistryKey(RegistryHive Key, RegistryView View = RegistryView.Default)
        {
            return RegistryKey.OpenBaseKey(Key, View);
        }
        /// <summary>
        /// The subkey is opened read-only and disposed at once. Any exception, such as denied
        /// access, is logged and treated as missing.
        /// </summary>
        public static bool SubKeyExists(RegistryKey Key, string Name)
        {
            try
            {
                using (RegistryKey SubKey = Key.OpenSubKey(Name))
                {
                    return SubKey != null;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
        }
        /// <summary>
        /// CreateSubKey opens the subkey for writing, creating it if it is absent. Key is
        /// reassigned to that subkey, so the finally block closes the subkey and not the caller's
        /// key. When creation itself fails, nothing was opened, so the method returns before that
        /// finally. SetValue picks the registry kind from the .NET type, for example int becomes a
        /// DWORD and string becomes a string value.
        /// </summary>
        public static bool Write(RegistryKey Key, string SubKey, string Name, object Value)
        {
            try
            {
                Key = Key.CreateSubKey(SubKey);
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            try
            {
                Key.SetValue(Name, Value);
                return true;
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            finally
            {
                Key.Close();
            }
        }
        public static bool Write(RegistryHive Key, RegistryView View, string SubKey, string Name, object Value)
        {
            return Write(GetRegistryKey(Key, View), SubKey, Name, Value);
        }
        public static bool Write(RegistryHive Key, string SubKey, string Name, object Value)
        {
            return Write(Key, RegistryView.Default, SubKey, Name, Value);
        }
        public static bool Write(RegistryView View, string SubKey, string Name, object Value)
        {
            return Write(RegistryHive.CurrentUser, View, SubKey, Name, Value);
        }
        public static bool Write(string SubKey, string Name, object Value)
        {
            return Write(RegistryView.Default, SubKey, Name, Value);
        }
        /// <summary>
        /// Shortest form. Write("X", 5) goes to Write(AppSubKey, "X", 5), then to view Default,
        /// then to hive CurrentUser, and finally to the core overload with the CurrentUser base
        /// key.
        /// </summary>
        public static bool Write(string Name, object Value)
        {
            return Write(AppSubKey, Name, Value);
        }
        /// <summary>
        /// A missing subkey returns false without logging. A missing value also returns false, and
        /// in that case GetValue has already set the caller's Value to null, overwriting whatever
        /// it held before.
        /// </summary>
        public static bool Read(RegistryKey Key, string SubKey, string Name, ref object Value)
        {
            try
            {
                Key = Key.OpenSubKey(SubKey);
                if (Key == null)
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            try
            {
                Value = Key.GetValue(Name);
                if (Value == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            finally
            {
                Key.Close();
            }
        }
        public static bool Read(RegistryHive Key, RegistryView View, string SubKey, string Name, ref object Value)
        {
            return Read(GetRegistryKey(Key, View), SubKey, Name, ref Value);
        }
        public static bool Read(RegistryHive Key, string SubKey, string Name, ref object Value)
        {
            return Read(Key, RegistryView.Default, SubKey, Name, ref Value);
        }
        public static bool Read(RegistryView View, string SubKey, string Name, ref object Value)
        {
            return Read(RegistryHive.CurrentUser, View, SubKey, Name, ref Value);
        }
        public static bool Read(string SubKey, string Name, ref object Value)
        {
            return Read(RegistryView.Default, SubKey, Name, ref Value);
        }
        public static bool Read(string Name, ref object Value)
        {
            return Read(AppSubKey, Name, ref Value);
        }
        /// <summary>
        /// The subkey is opened writable. DeleteValue(Name, true) throws when the value is absent,
        /// so an absent value is logged and reported as false.
        /// </summary>
        public static bool Delete(RegistryKey Key, string SubKey, string Name)
        {
            try
            {
                Key = Key.OpenSubKey(SubKey, true);
                if (Key == null)
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            try
            {
                Key.DeleteValue(Name, true);
                return true;
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            finally
            {
                Key.Close();
            }
        }
        public static bool Delete(RegistryHive Key, RegistryView View, string SubKey, string Name)
        {
            return Delete(GetRegistryKey(Key, View), SubKey, Name);
        }
        public static bool Delete(RegistryHive Key, string SubKey, string Name)
        {
            return Delete(Key, RegistryView.Default, SubKey, Name);
        }
        public static bool Delete(RegistryView View, string SubKey, string Name)
        {
            return Delete(RegistryHive.CurrentUser, View, SubKey, Name);
        }
        public static bool Delete(string SubKey, string Name)
        {
            return Delete(RegistryView.Default, SubKey, Name);
        }
        public static bool Delete(string Name)
        {
            return Delete(AppSubKey, Name);
        }
        /// <summary>
        /// The existence check makes a missing subkey return false without an exception.
        /// DeleteSubKey(Name, true) throws if the subkey still has child subkeys, and that case is
        /// logged and returns false; DeleteSubKeyTree removes children as well.
        /// </summary>
        public static bool DeleteSubKey(RegistryKey Key, string Name)
        {
            try
            {
                if (SubKeyExists(Key, Name))
                {
                    Key.DeleteSubKey(Name, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
        }
        public static bool DeleteSubKey(RegistryHive Key, RegistryView View, string Name)
        {
            return DeleteSubKey(GetRegistryKey(Key, View), Name);
        }
        public static bool DeleteSubKey(RegistryHive Key, string Name)
        {
            return DeleteSubKey(Key, RegistryView.Default, Name);
        }
        public static bool DeleteSubKey(RegistryView View, string Name)
        {
            return DeleteSubKey(RegistryHive.CurrentUser, View, Name);
        }
        public static bool DeleteSubKey(string Name)
        {
            return DeleteSubKey(RegistryView.Default, Name);
        }
        public static bool DeleteSubKeyTree(RegistryKey Key, string Name)
        {
            try
            {
                if (SubKeyExists(Key, Name))
                {
                    Key.DeleteSubKeyTree(Name);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
        }
        public static bool DeleteSubKeyTree(RegistryHive Key, RegistryView View, string Name)
        {
            return DeleteSubKeyTree(GetRegistryKey(Key, View), Name);
        }
        public static bool DeleteSubKeyTree(RegistryHive Key, string Name)
        {
            return DeleteSubKeyTree(Key, RegistryView.Default, Name);
        }
        public static bool DeleteSubKeyTree(RegistryView View, string Name)
        {
            return DeleteSubKeyTree(RegistryHive.CurrentUser, View, Name);
        }
        public static bool DeleteSubKeyTree(string Name)
        {
            return DeleteSubKeyTree(RegistryView.Default, Name);
        }
        /// <summary>
        /// Gives the current user an access rule on the named subkey. If an identical rule is
        /// already present, nothing is written and the result is true. Writing the rule needs the
        /// right to change permissions on that key, so the subkey is opened with it and closed after.
        /// </summary>
        public static bool SetAccessRule(RegistryKey Key, string Name, RegistryRights Rights = DefaultRegistryRights, InheritanceFlags Inheritance = DefaultInheritanceFlags, PropagationFlags Propagation = DefaultPropagationFlags, AccessControlType Type = DefaultAccessControlType)
        {
            RegistryKey SubKey = null;
            try
            {
                SubKey = Key.OpenSubKey(Name, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ReadKey | RegistryRights.WriteKey | RegistryRights.ChangePermissions);
                if (SubKey == null)
                {
                    return false;
                }
                string UserIdentity = CUtils.GetUserIdentity();
                RegistrySecurity Security = SubKey.GetAccessControl();
                // Both explicit and inherited rules are included, with identities translated to
                // account names, so they can be compared with the user identity string.
                AuthorizationRuleCollection Rules = Security.GetAccessRules(true, true, typeof(NTAccount));
                if (!CUtils.IsNullOrEmpty(Rules))
                {
                    foreach (RegistryAccessRule Rule in Rules)
                    {
                        // A rule counts as already present only when identity, rights,
                        // inheritance, propagation and allow/deny type all match the requested
                        // ones.
                        if (CUtils.InvariantCompare(Rule.IdentityReference.Value, UserIdentity) && (Rule.RegistryRights == Rights) && (Rule.InheritanceFlags == Inheritance) && (Rule.PropagationFlags == Propagation) && (Rule.AccessControlType == Type))
                        {
                            return true;
                        }
                    }
                }
                // RegistrySecurity.SetAccessRule first removes the user's existing rules of the
                // same access type, then adds this one. SetAccessControl writes the result back to
                // the key.
                Security.SetAccessRule(new RegistryAccessRule(UserIdentity, Rights, Inheritance, Propagation, Type));
                SubKey.SetAccessControl(Security);
                return true;
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
            finally
            {
                if (SubKey != null)
                {
                    SubKey.Close();
                }
            }
        }
        public static bool SetAccessRule(RegistryHive Key, RegistryView View, string Name, RegistryRights Rights = DefaultRegistryRights, InheritanceFlags Inheritance = DefaultInheritanceFlags, PropagationFlags Propagation = DefaultPropagationFlags, AccessControlType Type = DefaultAccessControlType)
        {
            return SetAccessRule(GetRegistryKey(Key, View), Name, Rights, Inheritance, Propagation, Type);
        }
        public static bool SetAccessRule(RegistryHive Key, string Name, RegistryRights Rights = DefaultRegistryRights, InheritanceFlags Inheritance = DefaultInheritanceFlags, PropagationFlags Propagation = DefaultPropagationFlags, AccessControlType Type = DefaultAccessControlType)
        {
            return SetAccessRule(Key, RegistryView.Default, Name, Rights, Inheritance, Propagation, Type);
        }
        /// <summary>
        /// Without a hive argument, the rule is applied to a subkey of CurrentUser.
        /// </summary>
        public static bool SetAccessRule(RegistryView View, string Name, RegistryRights Rights = DefaultRegistryRights, InheritanceFlags Inheritance = DefaultInheritanceFlags, PropagationFlags Propagation = DefaultPropagationFlags, AccessControlType Type = DefaultAccessControlType)
        {
            return SetAccessRule(RegistryHive.CurrentUser, View, Name, Rights, Inheritance, Propagation, Type);
        }
        /// <summary>
        /// Grants the current user the default rule on LocalMachine\SOFTWARE\Classes in both the
        /// 64-bit and the 32-bit view. Because of &amp;&amp;, a failure in the 64-bit view skips
        /// the 32-bit one.
        /// </summary>
        public static bool AllowToRegisterFile()
        {
            return
                SetAccessRule(RegistryHive.LocalMachine, RegistryView.Registry64, ClassesSubKey, DefaultRegistryRights, DefaultInheritanceFlags, DefaultPropagationFlags, DefaultAccessControlType) &&
                SetAccessRule(RegistryHive.LocalMachine, RegistryView.Registry32, ClassesSubKey, DefaultRegistryRights, DefaultInheritanceFlags, DefaultPropagationFlags, DefaultAccessControlType);
        }
        /// <summary>
        /// Probes for write access by creating Classes\&lt;new guid&gt; with one value, whose name
        /// and data are both that guid string, and then deleting the whole subkey. The result is
        /// true only if both steps succeed. A fresh guid avoids touching any existing key.
        /// </summary>
        public static bool CanRegisterFile(RegistryView View)
        {
            string GuidString = System.Guid.NewGuid().ToString();
            string TempSubKey = ClassesSubKey + @"\" + GuidString;
            bool Result = Write(RegistryHive.LocalMachine, View, TempSubKey, GuidString, GuidString);
            if (Result)
            {
                Result = DeleteSubKeyTree(RegistryHive.LocalMachine, View, TempSubKey);
            }
            return Result;
        }
        public static bool CanRegisterFile()
        {
            return CanRegisterFile(RegistryView.Registry64) && CanRegisterFile(RegistryView.Registry32);
        }
        /// <summary>
        /// The object is stored as its XML text, as a string value.
        /// </summary>
        public static bool Serialize(RegistryKey Key, string SubKey, string Name, object Value)
        {
            return Write(Key, SubKey, Name, CXmlSerializer.SerializeAsString(Value));
        }
        public static bool Serialize(RegistryHive Key, RegistryView View, string SubKey, string Name, object Value)
        {
            return Serialize(GetRegistryKey(Key, View), SubKey, Name, Value);
        }
        public static bool Serialize(RegistryHive Key, string SubKey, string Name, object Value)
        {
            return Serialize(Key, RegistryView.Default, SubKey, Name, Value);
        }
        public static bool Serialize(RegistryView View, string SubKey, string Name, object Value)
        {
            return Serialize(RegistryHive.CurrentUser, View, SubKey, Name, Value);
        }
        public static bool Serialize(string SubKey, string Name, object Value)
        {
            return Serialize(RegistryView.Default, SubKey, Name, Value);
        }
        public static bool Serialize(string Name, object Value)
        {
            return Serialize(AppSubKey, Name, Value);
        }
        /// <summary>
        /// Read replaces the initial "" with the stored value. The cast to string throws for a
        /// non-string value such as a DWORD; that is caught, logged and returned as false. Value
        /// has to be non-null, because its runtime type selects the XML type, and a null Value ends
        /// in a logged exception and false. Once the value is read, the result is true even when
        /// the XML does not parse; in that case Value keeps the object passed in.
        /// </summary>
        public static bool DeSerialize(RegistryKey Key, string SubKey, string Name, ref object Value)
        {
            try
            {
                object RegistryValue = "";
                if (Read(Key, SubKey, Name, ref RegistryValue))
                {
                    Value = CXmlSerializer.DeSerialize(Value, (string)RegistryValue);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                CFileLogger.Default.Log(e, null, true, true, true);
                return false;
            }
        }
        public static bool DeSerialize(RegistryHive Key, RegistryView View, string SubKey, string Name, ref object Value)
        {
            return DeSerialize(GetRegistryKey(Key, View), SubKey, Name, ref Value);
        }
        public static bool DeSerialize(RegistryHive Key, string SubKey, string Name, ref object Value)
        {
            return DeSerialize(Key, RegistryView.Default, SubKey, Name, ref Value);
        }
        public static bool DeSerialize(RegistryView View, string SubKey, string Name, ref object Value)
        {
            return DeSerialize(RegistryHive.CurrentUser, View, SubKey, Name, ref Value);
        }
        public static bool DeSerialize(string SubKey, string Name, ref object Value)
        {
            return DeSerialize(RegistryView.Default, SubKey, Name, ref Value);
        }
        public static bool DeSerialize(string Name, ref object Value)
        {
            return DeSerialize(AppSubKey, Name, ref Value);
        }
        /// <summary>
        /// These overloads return the deserialized object, or the object passed in when reading or
        /// parsing fails.
        /// </summary>
        public static object DeSerialize(RegistryKey Key, string SubKey, string Name, object Value)
        {
            DeSerialize(Key, SubKey, Name, ref Value);
            return Value;
        }
        public static object DeSerialize(RegistryHive Key, RegistryView View, string SubKey, string Name, object Value)
        {
            return DeSerialize(GetRegistryKey(Key, View), SubKey, Name, Value);
        }
        public static object DeSerialize(RegistryHive Key, string SubKey, string Name, object Value)
        {
            return DeSerialize(Key, RegistryView.Default, SubKey, Name, Value);
        }
        public static object DeSerialize(RegistryView View, string SubKey, string Name, object Value)
        {
            return DeSerialize(RegistryHive.CurrentUser, View, SubKey, Name, Value);
        }
        public static object DeSerialize(string SubKey, string Name, object Value)
        {
            DeSerialize(RegistryView.Default, SubKey, Name, ref Value);
            return Value;
        }
        public static object DeSerialize(string Name, object Value)
        {
            DeSerialize(AppSubKey, Name, ref Value);
            return Value;
        }
        /// <summary>
        /// Writes to the Run key of LocalMachine in the default view. The bool result is dropped,
        /// so failures show only in the log.
        /// </summary>
        public static void WriteToStartup(string Name, string FileName)
        {
            Write(RegistryHive.LocalMachine, StartupSubKey, Name, FileName);
        }
        public static void DeleteFromStartup(string Name)
        {
            Delete(RegistryHive.LocalMachine, StartupSubKey, Name);
        }
        /// <summary>
        /// Equals(Value, 1) matches only a boxed int, which is what a DWORD reads back as. A string
        /// "1" stored there would not count.
        /// </summary>
        public static bool IsPowerShellInstalled()
        {
            object Value = null;
            return Read(RegistryHive.LocalMachine, @"Software\Microsoft\PowerShell\1", "Install", ref Value) && Equals(Value, 1);
        }
        /// <summary>
        /// Windows keeps this value for file moves and deletions scheduled for the next boot, so
        /// its presence is taken as a pending restart.
        /// </summary>
        public static bool IsWindowsRequiresRestart()
        {
            object Value = null;
            return Read(RegistryHive.LocalMachine, @"System\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", ref Value) && (Value != null);
        }
        /// <summary>
        /// Builds the flag text for the file: Mode's ToString text, then RUNASADMIN and
        /// ELEVATECREATEPROCESS, each with a leading space. For example, a null Mode with
        /// RUNASADMIN gives " RUNASADMIN", stored as "~ RUNASADMIN". With no mode and no flags, the
        /// text is empty and the entry is removed instead. The FileName string, exactly as given,
        /// is the value name under CurrentUser, and a file that does not exist returns false with
        /// no change.
        /// </summary>
        public static bool SetCompatibilityMode(string FileName, CCompatibilityMode? Mode, bool RUNASADMIN = false, bool ELEVATECREATEPROCESS = false)
        {
            if (!System.IO.File.Exists(FileName))
            {
                return false;
            }
            string Value = (Mode == null ? "" : " " + Mode);
            if (RUNASADMIN)
            {
                Value += " RUNASADMIN";
            }
            if (ELEVATECREATEPROCESS)
            {
                Value += " ELEVATECREATEPROCESS";
            }
            if (string.IsNullOrEmpty(Value))
            {
                return DeleteCompatibilityMode(FileName);
            }
            else
            {
                return
                    Write(RegistryHive.CurrentUser, CompatibilityModeKey, FileName, "~" + Value);
            }
        }
        /// <summary>
        /// Returns false, with a logged exception, when the file has no entry.
        /// </summary>
        public static bool DeleteCompatibilityMode(string FileName)
        {
            return
                Delete(RegistryHive.CurrentUser, CompatibilityModeKey, FileName);
        }
    }
}
