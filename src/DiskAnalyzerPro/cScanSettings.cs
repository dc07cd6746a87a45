/*
 * Holds language and exit preferences and copies the language code and numeric ID between the
 * registry and this object. SetLanguageInRegistry writes both values under one subkey in the
 * current-user and local-machine hives, creating the key when absent. It then writes current-user
 * again, but only if that key already has a value whose lower-cased name matches a looked-up
 * string. GetLanguageFromRegistry reads local-machine first and lets current-user values override
 * them under the same name test. Registry failures are caught and logged rather than thrown.
 */
namespace DiskAnalyzerPro
{
  using System;
  using System.Collections.Generic;
  using Microsoft.Win32;

  public class cScanSettings
  {
    private List<cLanguageSettings> languageDetails;
    private cLanguageSettings currentLangSettings;
    private bool exitOnClose;
    private int languagePref;
    private string languageCode;
    private int languageID;

    public cLanguageSettings CurrentLangSettings
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.currentLangSettings;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.currentLangSettings = value;
      }
    }

    public int LanguagePref
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.languagePref;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.languagePref = value;
      }
    }

    public bool ExitOnClose
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.exitOnClose;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.exitOnClose = value;
      }
    }

    public List<cLanguageSettings> LanguageDetails
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.languageDetails;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.languageDetails = value;
      }
    }

    public string LanguageCode
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.languageCode;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.languageCode = value;
      }
    }

    public int LanguageID
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.languageID;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.languageID = value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public cScanSettings()
    {
      // Only the list and the exit flag get set here; the language code stays null until it is set
      // or loaded, and the ID and preference stay zero.
      this.languageDetails = new List<cLanguageSettings>();
      this.exitOnClose = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetLanguageInRegistry()
    {
      try
      {
        try
        {
          // A null or empty code is swapped for the looked-up default before any write, so that
          // default is what gets stored.
          if (string.IsNullOrEmpty(this.LanguageCode))
            this.LanguageCode = StringTable.StringLookup.GetString(12136);
          // Opens the subkey writable or creates it when OpenSubKey returns null; a throw here
          // jumps to the catch and skips the local-machine write as well.
          RegistryKey registryKey1 = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562), true) ?? Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562));
          if (registryKey1 != null)
          {
            registryKey1.SetValue(StringTable.StringLookup.GetString(147576), (object) this.LanguageCode, RegistryValueKind.String);
            registryKey1.SetValue(StringTable.StringLookup.GetString(147596), (object) this.LanguageID, RegistryValueKind.DWord);
          }
          // Writing under the local-machine hive commonly needs elevated rights; a failure is
          // logged below and does not stop the second current-user block.
          RegistryKey registryKey2 = Registry.LocalMachine.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562), true) ?? Registry.LocalMachine.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562));
          if (registryKey2 != null)
          {
            registryKey2.SetValue(StringTable.StringLookup.GetString(147576), (object) this.LanguageCode, RegistryValueKind.String);
            registryKey2.SetValue(StringTable.StringLookup.GetString(147596), (object) this.LanguageID, RegistryValueKind.DWord);
          }
        }
        catch (Exception ex)
        {
          cGlobalSettings.oLogger.WriteLog(string.Format(StringTable.StringLookup.GetString(147612), this, ex.Message), false);
        }
        try
        {
          // Opened again without creating it, so a missing key ends the method with nothing more
          // written.
          RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562), true);
          if (registryKey == null)
            return;
          string[] valueNames = registryKey.GetValueNames();
          // Each value name is lower-cased before comparing, so case in the stored name is
          // ignored, but the looked-up string must itself be lower case to match; without a match
          // the method returns.
          if (string.IsNullOrEmpty(System.Linq.Enumerable.FirstOrDefault<string>(valueNames, valueName =>
          {
            string name = valueName;
            return name != null && name.ToLower() == StringTable.StringLookup.GetString(148108);
          })))
            return;
          registryKey.SetValue(StringTable.StringLookup.GetString(147576), (object) this.LanguageCode, RegistryValueKind.String);
          registryKey.SetValue(StringTable.StringLookup.GetString(147596), (object) this.LanguageID, RegistryValueKind.DWord);
        }
        catch (Exception ex)
        {
          cGlobalSettings.oLogger.WriteLog(string.Format(StringTable.StringLookup.GetString(147720), this, ex.Message), false);
        }
      }
      catch (Exception ex)
      {
        cGlobalSettings.oLogger.WriteLog(string.Format(StringTable.StringLookup.GetString(147826), this, ex.Message), false);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GetLanguageFromRegistry()
    {
      string str = StringTable.StringLookup.GetString(12136);
      int num = 0;
      try
      {
        try
        {
          RegistryKey registryKey1 = Registry.LocalMachine.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562), false);
          if (registryKey1 != null)
          {
            // A key lacking these values gives an empty code and zero, which replace the defaults;
            // if the number conversion throws, the code already read stays in str.
            str = Convert.ToString(registryKey1.GetValue(StringTable.StringLookup.GetString(147576), string.Empty));
            num = Convert.ToInt32(registryKey1.GetValue(StringTable.StringLookup.GetString(147596), 0));
            // Assigning here as well means the properties keep the local-machine values if the
            // current-user step throws before the final assignment.
            this.LanguageID = num;
            this.LanguageCode = str;
          }
        }
        catch (Exception ex)
        {
          cGlobalSettings.oLogger.WriteLog(string.Format(StringTable.StringLookup.GetString(147908), this, ex.Message), false);
        }
        // Unlike the first read, this one is guarded only by the outer catch, so an exception here
        // skips the final assignment.
        RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562), false);
        if (registryKey2 != null)
        {
          string[] valueNames = registryKey2.GetValueNames();
          // Same lower-cased name test as the setter; only when it matches do current-user values
          // override the local-machine ones.
          if (!string.IsNullOrEmpty(System.Linq.Enumerable.FirstOrDefault<string>(valueNames, valueName =>
          {
            string name = valueName;
            return name != null && name.ToLower() == StringTable.StringLookup.GetString(148108);
          })))
          {
            str = Convert.ToString(registryKey2.GetValue(StringTable.StringLookup.GetString(147576), string.Empty));
            num = Convert.ToInt32(registryKey2.GetValue(StringTable.StringLookup.GetString(147596), 0));
          }
        }
        // Example: local-machine holds code A and ID 5 and current-user lacks the matching value
        // name, so A and 5 are kept; with that name present, current-user values replace both.
        this.LanguageID = num;
        this.LanguageCode = str;
      }
      catch (Exception ex)
      {
        cGlobalSettings.oLogger.WriteLog(string.Format(StringTable.StringLookup.GetString(148026), this, ex.Message), false);
      }
    }
  }
}
