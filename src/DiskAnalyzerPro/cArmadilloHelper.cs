/*
 * Wraps a native licensing library imported by ordinal so the rest of the program can read trial
 * and registration state and install, check, activate or remove keys. Each public method calls one
 * or a few imported functions and turns returned pointers or integers into strings, numbers or
 * flags. Any exception becomes a default such as false, zero or an empty string, usually after a
 * log entry. ActivateOnline is the main path: it uses the cached flags in
 * cGlobalSettings.cRegDetails to decide whether a check is needed, strips the key with
 * CheckAndRemovePrependedKey, fills a NativeActivationData record, hands it to the native
 * activation call and reads the server's verdict back from the same record. IsKeyNeedToExpire,
 * IsKeyAllowedToRegister, IsClientAllowedToRegister and GetKeyErrorMessage interpret those verdict
 * codes, while ResetKey deletes local folder and registry data directly.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DiskAnalyzerPro
{
	// Class: cArmadilloHelper
	// Wraps the licensing dll: trial status, key installation and online activation of the key
	public class cArmadilloHelper
	{
		/// <summary>
		/// Expired compares ReadTrialStatus's integer result against these members, so each value
		/// must stay equal to the code the native call returns for that state.
		/// </summary>
		public enum eSYS_TRIAL_VERSION_STATUS
		{
			STATUS_EVAL_VERSION_EXPIRED     =   181991,
			STATUS_SUBSCRIPTION_EXPIRED     =   162997,
			STATUS_SUBSCRIPTION_ACTIVATION_FAILED =   324931,
			STATUS_EVAL_PERIOD_REMAINING    =   648973,
			STATUS_SUBSCRIPTION_REMAINING   =   1896161
		};
		
		public const string ProductName = "DAPV9";
		
		/// <summary>
		/// ActivateOnline returns these values and also stores them in its eServiceReturnStatus out
		/// parameter; 2 is the starting value and stays there on some failure paths.
		/// </summary>
		public const int ACTIVATION_CHECK_FAILED = 0;
		public const int ACTIVATION_CHECK_SUCCESS = 1;
		public const int ACTIVATION_VERIFICATION_IN_PROCESS = 2;

		#region External Functions

		/// <summary>
		/// Every import names its entry point by ordinal ("#n"), so the number must match the dll's
		/// export table; a wrong ordinal binds another function or throws
		/// EntryPointNotFoundException on first call, and a missing dll throws
		/// DllNotFoundException, both caught by the wrapper methods below.
		/// </summary>
		[DllImport("dapsys.dll", EntryPoint = "#16", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ResetLicense();

		/// <summary>
		/// The caller owns lpBuffer and passes its size in nLength; GetUserString allocates it and
		/// decodes the bytes afterwards.
		/// </summary>
		[DllImport("dapsys.dll", EntryPoint = "#2", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ReadUserString(int nIndex, byte[] lpBuffer, int nLength);

		[DllImport("dapsys.dll", EntryPoint = "#4", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool WriteUserString(int nIndex, string sValue);

		[DllImport("dapsys.dll", EntryPoint = "#5", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool GetActivationState();

		[DllImport("dapsys.dll", EntryPoint = "#6", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool RequestOnlineActivation();

		[DllImport("dapsys.dll", EntryPoint = "#3", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool RefreshEnvironment();

		[DllImport("dapsys.dll", EntryPoint = "#8", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int ReadDaysInstalled();

		[DllImport("dapsys.dll", EntryPoint = "#9", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr ReadLicenseBlob();

		[DllImport("dapsys.dll", EntryPoint = "#11", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int ReadTrialPeriodTotal();

		[DllImport("dapsys.dll", EntryPoint = "#12", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr ReadVersionHandle();

		[DllImport("dapsys.dll", EntryPoint = "#13", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr ReadUserName();

		[DllImport("dapsys.dll", EntryPoint = "#14", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool SetEnvironmentValue(string sName, string sValue);

		[DllImport("dapsys.dll", EntryPoint = "#15", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool VerifyLicense();

		[DllImport("dapsys.dll", EntryPoint = "#17", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ClearRegistration();

		[DllImport("dapsys.dll", EntryPoint = "#18", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool RemoveLicenseKey();

		[DllImport("dapsys.dll", EntryPoint = "#19", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool InstallKeyNative(string sName, string sKey);

		[DllImport("dapsys.dll", EntryPoint = "#20", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr ReadEnvironmentVariable(string sName);

		/// <summary>
		/// The record goes by reference, so fields the native side writes (MessageId, KeyStatus,
		/// ActionToTake) can be read from the same instance once the call returns.
		/// </summary>
		[DllImport("dapsys.dll", EntryPoint = "#22", ExactSpelling = true, CharSet = CharSet.Unicode, ThrowOnUnmappableChar = true)]
		internal static extern bool ActivateNative(ref NativeActivationData oData, IntPtr pReserved);

		[DllImport("dapsys.dll", EntryPoint = "#23", ExactSpelling = true, CharSet = CharSet.Unicode, ThrowOnUnmappableChar = true)]
		internal static extern IntPtr ReadHardwareHandle();

		[DllImport("dapsys.dll", EntryPoint = "#29", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int ReadDaysLeft();
		
		[DllImport("dapsys.dll", EntryPoint = "#30", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr ReadRegisteredKey();

		[DllImport("dapsys.dll", EntryPoint = "#31", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool InstallLicenseKey(string sKey);

		[DllImport("dapsys.dll", EntryPoint = "#32", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool CheckRegistered();

		[DllImport("dapsys.dll", EntryPoint = "#33", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ValidateKey(string sKey);
		
		[DllImport("dapsys.dll", EntryPoint = "#34", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int ReadTrialStatus();
		
		[DllImport("dapsys.dll", EntryPoint = "#35", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int ExpireTrial();
		
		[DllImport("dapsys.dll", EntryPoint = "#36", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int ReadActivationCode();


		/// <summary>
		/// Sequential layout with Unicode strings; field order, types and the fixed buffer sizes
		/// form the binary layout the activation entry point expects, so reordering or resizing any
		/// field shifts everything after it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct NativeActivationData
		{
			public IntPtr WindowHandle;

			/// <summary>
			/// Marshalled as a 4-byte Win32 BOOL rather than a 1-byte value, which keeps the
			/// following int fields at the offsets the native side reads.
			/// </summary>
			[MarshalAs(UnmanagedType.Bool)]
			public bool IsRegistration;

			[MarshalAs(UnmanagedType.Bool)]
			public bool AllowUi;

			public int ProductCode;

			public int LanguageId;

			public int Flags;

			/// <summary>
			/// ActivateOnline sets this to the integer value of an eREG_STATUS before the call and
			/// checks it again afterwards, so whatever the native side leaves here feeds the expiry
			/// decision.
			/// </summary>
			public int RegistrationStatus;

			/// <summary>
			/// Filled by the native call and converted to cEnums.eKeyActionToTake with Enum.Parse
			/// after it returns; 0 is written beforehand.
			/// </summary>
			public int ActionToTake;

			public int KeyStatus;

			public int ReservedA;

			public int DaysLeft2;

			public int ReservedB;

			public int ReservedC;

			/// <summary>
			/// Copied unchanged to ActivateOnline's nMsgid out parameter after a successful call.
			/// </summary>
			public int MessageId;

			/// <summary>
			/// ByValTStr fields are inline fixed-size character arrays; a string longer than the
			/// buffer is truncated to fit, so the key and paths must fit within these counts.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
			public string KeyValue;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string StatusText;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
			public string OwnerBuffer;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string RegistryKeyName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string Buffer3;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string Buffer4;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string AppDataPath;

		}

		#endregion


		/// <summary>
		/// Returns the native hardware string, or an empty string when the pointer is zero or any
		/// step throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetHardwareHash()
		{
			string sHashValue = string.Empty;
			try
			{
				IntPtr ptrerHash = ReadHardwareHandle();
				if (ptrerHash != IntPtr.Zero)
				{
					// Read as an ANSI string, unlike UserName and UserKey, which use
					// PtrToStringAuto; the decoding must match the format the native function
					// returns.
					sHashValue = Marshal.PtrToStringAnsi(ptrerHash);
					Marshal.Release(ptrerHash);
				}

				return sHashValue;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166224), ex);
			}
			return sHashValue;
		}

		/// <summary>
		/// Thin wrapper that always passes IntPtr.Zero as the second native argument; the by-ref
		/// record carries the results back to ActivateOnline.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool ActivateNativeCall(ref NativeActivationData oData)
		{
			bool bResult = ActivateNative(ref oData, IntPtr.Zero);
			return bResult;
		}

		/// <summary>
		/// Upper-cases the key and removes up to three leading markers, each looked up by number
		/// through StringTable.StringLookup.eyvMzXMTDW, returning the shortened key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string CheckAndRemovePrependedKey(string sKey)
		{
			// This runs before the try block, so a null key throws NullReferenceException to the
			// caller; inside ActivateOnline that exception is caught there and the call returns 0.
			string sNewKeyWithoutSuffix = sKey.ToUpper();

			try
			{
				// The length test guarantees at least one character remains after the cut; a
				// 10-character key passing this test becomes 7 characters.
				if (sNewKeyWithoutSuffix.StartsWith(StringTable.StringLookup.eyvMzXMTDW(166262)) && sNewKeyWithoutSuffix.Length > 3)
				{
					sNewKeyWithoutSuffix = sNewKeyWithoutSuffix.Substring(3);
				}

				// The tests run in sequence on the already-shortened string, so one key can lose
				// its first three and then its next four characters if both markers match in that
				// order.
				if (sNewKeyWithoutSuffix.StartsWith(StringTable.StringLookup.eyvMzXMTDW(166272)) && sNewKeyWithoutSuffix.Length > 4)
				{
					sNewKeyWithoutSuffix = sNewKeyWithoutSuffix.Substring(4);
				}


				if (sNewKeyWithoutSuffix.StartsWith(StringTable.StringLookup.eyvMzXMTDW(166284)) && sNewKeyWithoutSuffix.Length > 4)
				{
					sNewKeyWithoutSuffix = sNewKeyWithoutSuffix.Substring(4);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166296), ex);
			}
			return sNewKeyWithoutSuffix;
		}

		/// <summary>
		/// Returns 1 when no check is needed or the server was reached, and 0 when the key is
		/// missing, the machine is offline, the native call fails or anything throws; the out
		/// parameters carry the server's key status and message id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ActivateOnline(string sKey, IntPtr oHandle, int LanguageID, cEnums.eVerificationTime oVerificationTime, out cEnums.eKeyActionToTake oKeyStatus, out int eServiceReturnStatus, out int nMsgid)
		{
			nMsgid = 0;
			oKeyStatus = cEnums.eKeyActionToTake.KEY_RESERVED;
			// Defaults each out value so every return path leaves them assigned; on the offline
			// path and when an exception is caught, eServiceReturnStatus keeps the value 2 while
			// the method returns 0.
			eServiceReturnStatus = (int)ACTIVATION_VERIFICATION_IN_PROCESS;

			try
			{
				// In Register mode a key is required; in any other mode the key may be empty,
				// because the decision then rests on the cached registration flags.
				if (oVerificationTime == cEnums.eVerificationTime.Register)
				{
					if (string.IsNullOrEmpty(sKey))
					{
						eServiceReturnStatus = (int)ACTIVATION_CHECK_FAILED;
						return eServiceReturnStatus;
					}
				}
				else
				{
					// trial still running, nothing to verify
					if ((!cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired))
					{
						// A running trial returns success here without touching the network or the
						// key.
						eServiceReturnStatus = (int)ACTIVATION_CHECK_SUCCESS;
						return eServiceReturnStatus;
					}
				}

				// Normalises the key before it is copied into the fixed 96-character KeyValue
				// buffer.
				sKey = CheckAndRemovePrependedKey(sKey);

				int iRet = 0;

				// Connectivity is queried once for this log line and again on the next line, so
				// the logged value and the branch taken can differ if the state changes in
				// between.
				cGlobalSettings.oLogger.WriteLog(StringTable.StringLookup.eyvMzXMTDW(166332) + cWin32APIs.IsInternetConnected(), false);

				if (cWin32APIs.IsInternetConnected())
				{
					Boolean bIsRegistration = oVerificationTime == cEnums.eVerificationTime.Register;
					NativeActivationData oData = new NativeActivationData();
					oData.WindowHandle = oHandle;
					oData.IsRegistration = bIsRegistration;
					oData.AllowUi = false;
					oData.ProductCode = 174;
					oData.LanguageId = LanguageID;
					oData.Flags = 0;

					// Worked cases: registered and not expired gives REGISTERED; expired gives
					// EXPIRED whether or not registered; not registered and not expired gives
					// TRIAL_VERSION, although in non-Register mode that case has already returned
					// above.
					cEnums.eREG_STATUS oKeyType = cEnums.eREG_STATUS.TRIAL_VERSION;
					if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired) // full version
					{
						oKeyType = cEnums.eREG_STATUS.REGISTERED;
					}
					else if (cGlobalSettings.cRegDetails.IsExpired) // trial expired
					{
						oKeyType = cEnums.eREG_STATUS.EXPIRED;
					}
					else  // trial version
					{
						oKeyType = cEnums.eREG_STATUS.TRIAL_VERSION;
					}

					oData.RegistrationStatus = (int)oKeyType;

					oData.ActionToTake = 0;
					oData.KeyStatus = 0;
					oData.ReservedA = 0;
					// Convert.ToInt32 throws OverflowException if DaysLeft is outside the int
					// range; the outer catch then makes the method return 0.
					oData.DaysLeft2 = Convert.ToInt32(cGlobalSettings.cRegDetails.DaysLeft);
					oData.ReservedB = 0;
					oData.ReservedC = 0;
					oData.MessageId = 0;
					oData.KeyValue = sKey;
					// StatusText depends only on IsRegistered, so an expired registered copy still
					// gets the registered text while its RegistrationStatus says EXPIRED.
					oData.StatusText = cGlobalSettings.cRegDetails.IsRegistered ? StringTable.StringLookup.eyvMzXMTDW(166394) : StringTable.StringLookup.eyvMzXMTDW(166380);
					oData.OwnerBuffer = string.Empty;
					// The lower-cased registry key name has the looked-up substring removed before
					// it goes into the 128-character buffer.
					oData.RegistryKeyName = cGlobalSettings.VersionIndependentRegKey.ToLower().Replace(StringTable.StringLookup.eyvMzXMTDW(166418), "");
					oData.Buffer3 = string.Empty;
					oData.Buffer4 = string.Empty;
					oData.AppDataPath = cGlobalSettings.getCommonAppDataApplicationPath();

					// A false native result ends the call with 0 in both the return value and the
					// status, and leaves nMsgid and oKeyStatus at their defaults.
					if (!ActivateNativeCall(ref oData))
					{
						eServiceReturnStatus = (int)ACTIVATION_CHECK_FAILED;
						return eServiceReturnStatus;
					}

					nMsgid = oData.MessageId;
					// Enum.Parse of a numeric string accepts any integer, even one with no named
					// member, so an unknown code reaches the callers as an unnamed enum value
					// instead of throwing.
					oKeyStatus = (cEnums.eKeyActionToTake)Enum.Parse(typeof(cEnums.eKeyActionToTake), oData.KeyStatus.ToString());
					cGlobalSettings.oLogger.WriteLog(StringTable.StringLookup.eyvMzXMTDW(166458) + oKeyStatus, false);

					cEnums.eKeyActionToTake oKeyActionToTake = (cEnums.eKeyActionToTake)Enum.Parse(typeof(cEnums.eKeyActionToTake), oData.ActionToTake.ToString());

					// From here both the status and the return value are 1, meaning the server
					// answered, whatever verdict it gave; callers read that verdict from
					// oKeyStatus.
					eServiceReturnStatus = (int)ACTIVATION_CHECK_SUCCESS; // Server is called.
					iRet = (int)ACTIVATION_CHECK_SUCCESS;

					if (oVerificationTime == cEnums.eVerificationTime.Register)
					{
						iRet = (int)ACTIVATION_CHECK_SUCCESS;
					}
					else
					{
						// Uses the RegistrationStatus left in the record after the native call
						// together with the cached expiry flag; either verdict field can trigger
						// the follow-up.
						if (oData.RegistrationStatus != 0 && cGlobalSettings.cRegDetails.IsExpired) // not trial
						{
							// check online status only when expired

							if (IsKeyNeedToExpire(oKeyActionToTake) || IsKeyNeedToExpire(oKeyStatus))
							{
								if (cGlobalSettings.cRegDetails.App_Activation_Status == cEnums.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED)
								{
									// The follow-up request runs only when the cached activation
									// status asks for online activation, and its boolean result
									// does not affect the return value.
									RequestOnlineActivation();
								}
							}
						}
					}

					return iRet;
				}
				else
				{
					return (int)ACTIVATION_CHECK_FAILED;
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one thrown by CheckAndRemovePrependedKey or Enum.Parse,
				// is logged and the method returns 0; out values set before the throw remain.
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166296), ex);
			}
			return (int)ACTIVATION_CHECK_FAILED;
		}

		/// <summary>
		/// Maps a server action code to whether the key should be expired; codes not listed, such
		/// as an unnamed value from Enum.Parse, fall through and return false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsKeyNeedToExpire(cEnums.eKeyActionToTake nReturnStatus)
		{
			bool bExpire = false;

			switch (nReturnStatus)
			{
				case cEnums.eKeyActionToTake.KEY_RESERVED:
				case cEnums.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cEnums.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cEnums.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cEnums.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cEnums.eKeyActionToTake.SET_DEFAULT_KEY:
				case cEnums.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cEnums.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					bExpire = false;
					break;
				// The expiring group is every KEY_BAD_EXPIRE_IT variant plus
				// KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION; the other KEY_BAD codes stay in the
				// false group above.
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cEnums.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					bExpire = true;
					break;
			}

			return bExpire;
		}

		/// <summary>
		/// Stricter than IsClientAllowedToRegister: every KEY_BAD code and
		/// KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION refuse, while unlisted values keep the initial
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsKeyAllowedToRegister(cEnums.eKeyActionToTake nReturnStatus)
		{
			bool bAllow = true;

			switch (nReturnStatus)
			{
				case cEnums.eKeyActionToTake.KEY_RESERVED:
				case cEnums.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cEnums.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cEnums.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cEnums.eKeyActionToTake.SET_DEFAULT_KEY:
				case cEnums.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cEnums.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					bAllow = true;
					break;

				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cEnums.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cEnums.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					bAllow = false;
					break;
			}

			return bAllow;
		}

		/// <summary>
		/// Differs from IsKeyAllowedToRegister only for the four KEY_BAD codes without EXPIRE_IT,
		/// which this method allows; unlisted values also return true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsClientAllowedToRegister(cEnums.eKeyActionToTake nReturnStatus)
		{
			bool bAllow = true;

			switch (nReturnStatus)
			{
				case cEnums.eKeyActionToTake.KEY_RESERVED:
				case cEnums.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cEnums.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cEnums.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cEnums.eKeyActionToTake.SET_DEFAULT_KEY:
				case cEnums.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cEnums.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					bAllow = true;
					break;

				// For example, KEY_BAD_ONLY_SHOW_MSG gives true here but false from
				// IsKeyAllowedToRegister.
				case cEnums.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
					bAllow = true;
					break;

				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cEnums.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					bAllow = false;
					break;
			}

			return bAllow;
		}

		/// <summary>
		/// Returns a resource string for refusing codes and an empty string for the accepted codes
		/// listed explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetKeyErrorMessage(cEnums.eKeyActionToTake nReturnStatus)
		{
			string sMsg = string.Empty;

			switch (nReturnStatus)
			{
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cEnums.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cEnums.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
					sMsg = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166514));
					break;
				case cEnums.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					sMsg = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166572));
					break;
				case cEnums.eKeyActionToTake.KEY_RESERVED:
					break;
				case cEnums.eKeyActionToTake.KEY_EVERYTHING_OK:
					break;
				case cEnums.eKeyActionToTake.KEY_GOOD_CONTINUE:
					break;
				case cEnums.eKeyActionToTake.INSTALL_A_NEW_KEY:
					break;
				case cEnums.eKeyActionToTake.SET_DEFAULT_KEY:
					break;
				case cEnums.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
					break;
				case cEnums.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					break;
				// Unlisted values, such as an unnamed code from Enum.Parse, get the same message
				// as the KEY_BAD group rather than an empty string.
				default:
					sMsg = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166514));
					break;
			}

			return sMsg;
		}

		/// <summary>
		/// Several codes share one resource entry, for example blocked, refund, chargeback,
		/// download-limit and misuse all load the same string; codes not listed return an empty
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetActivationMessege(cEnums.ACTIVATION_MESSAGES oMsg)
		{
			string strMessage = string.Empty;

			try
			{
				switch (oMsg)
				{
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_RESERVED:
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_EVERYTHING_OK:
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_GOOD_CONTINUE:
						strMessage = string.Empty;
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_PIRATED:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166630));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_FALSE:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166672));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_BLOCKED:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166710));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_REFUND:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166710));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_EXPIRED:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166752));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_LIMIT_EXCEEDED:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166794));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_ALREADY_NOT_IN_DB:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166672));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_KEY_FOUND_FOR_OTHER_PRODUCT:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166672));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_AUTO_EXPIRE_AFTER_TIME:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166752));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_REFUND:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166710));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_CHARGEBACK:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166710));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_EXCEED_DOWNLOAD:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166710));
						break;
					case cEnums.ACTIVATION_MESSAGES.MSG_MISUSED:
						strMessage = cResourceManager.LoadString(StringTable.StringLookup.eyvMzXMTDW(166710));
						break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166850), ex);
			}

			return strMessage;
		}

		/// <summary>
		/// Returns the native registration flag, or false when the call throws, for example when
		/// the dll cannot be loaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsRegistered()
		{
			bool bIsRegistered = false;
			try
			{
				return CheckRegistered();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166898), ex);
			}
			return bIsRegistered;
		}

		/// <summary>
		/// Returns an empty string when the native pointer is zero or when reading it throws, after
		/// logging.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string UserName()
		{
			string sName = string.Empty;
			try
			{
				IntPtr ptrerName = ReadUserName();
				if (ptrerName != IntPtr.Zero)
				{
					sName = Marshal.PtrToStringAuto(ptrerName);
					Marshal.Release(ptrerName);
				}
				return sName;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166930), ex);
			}
			return sName;
		}
		
		/// <summary>
		/// Widens the native int to long; exceptions are swallowed without logging, so a failure
		/// returns 0, the same value as a real count of zero days.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public long DaysInstalled()
		{
			long lDaysInstalled = 0;
			try
			{
				lDaysInstalled = ReadDaysInstalled();
				return lDaysInstalled;
			}
			catch (Exception)
			{
			}
			return lDaysInstalled;
		}

		/// <summary>
		/// Prefers the key stored in the user's application-data registry value and asks the native
		/// library only when that value is empty and IsRegistered reports true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string UserKey()
		{
			string sKey = string.Empty;
			try
			{
				// Convert.ToString turns a null registry result into an empty string, which sends
				// control to the native fallback below.
				sKey = Convert.ToString(cGlobalSettings.GetUserAppDataRegistryValue(StringTable.StringLookup.eyvMzXMTDW(166954), null));

				if (string.IsNullOrEmpty(sKey))
				{
					if (IsRegistered())
					{
						IntPtr ptrerKey = ReadRegisteredKey();

						if (ptrerKey != IntPtr.Zero)
						{
							sKey = Marshal.PtrToStringAuto(ptrerKey);

							if (!string.IsNullOrEmpty(sKey))
							{
								Marshal.Release(ptrerKey);
							}
						}
					}
				}

				return sKey;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166964), ex);
			}
			return sKey;
		}

		/// <summary>
		/// Widens the native int to long and returns 0 after logging if the call throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public long DaysLeft()
		{
			int iDays = 0;
			try
			{
				iDays = ReadDaysLeft();
				return iDays;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(166986), ex);
			}
			return iDays;
		}

		/// <summary>
		/// Only the two expired status codes give true; ACTIVATION_FAILED, both REMAINING codes,
		/// any unknown code and any exception give false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Expired()
		{
			bool bExpired = false;

			try
			{
				int sys_expired_type = ReadTrialStatus();

				switch (sys_expired_type)
				{
					case (int)eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_VERSION_EXPIRED:
					case (int)eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_EXPIRED:
						bExpired = true;
						break;

					case (int)eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_ACTIVATION_FAILED:
						bExpired = false;
						break;

					case (int)eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_PERIOD_REMAINING:
					case (int)eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_REMAINING:
						bExpired = false;
						break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167010), ex);
			}

			return bExpired;
		}

		/// <summary>
		/// Deletes the roaming application-data folder, then a looked-up subkey under both HKLM and
		/// HKCU, then one value under the company/product key in HKLM.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetKey()
		{
			try
			{
				string AppDataPathToBeDeleted;
				// Folder deletion has its own catch so a locked or missing file does not stop the
				// registry cleanup that follows.
				try
				{
					AppDataPathToBeDeleted = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.StringLookup.eyvMzXMTDW(167032));

					if (Directory.Exists(AppDataPathToBeDeleted))
					{
						Directory.Delete(AppDataPathToBeDeleted, true);
					}
				}
				catch (Exception ex)
				{
					cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167046), ex);
				}

				// The read-only open only tests whether the subkey exists; deleting it requires
				// opening the parent for writing and removing the subtree by its lower-cased name.
				RegistryKey reg = Registry.LocalMachine.OpenSubKey(string.Format(StringTable.StringLookup.eyvMzXMTDW(123310), StringTable.StringLookup.eyvMzXMTDW(167070), StringTable.StringLookup.eyvMzXMTDW(167032).ToLower()));
				if (reg != null)
				{
					// Opening an HKLM key for writing generally needs administrator rights;
					// without them this throws, the outer catch logs it and the remaining steps
					// are skipped.
					RegistryKey reg2 = Registry.LocalMachine.OpenSubKey(StringTable.StringLookup.eyvMzXMTDW(167070), true);
					reg2.DeleteSubKeyTree(StringTable.StringLookup.eyvMzXMTDW(167032).ToLower());
					reg2.Close();
					reg.Close();
				}

				reg = Registry.CurrentUser.OpenSubKey(string.Format(StringTable.StringLookup.eyvMzXMTDW(123310), StringTable.StringLookup.eyvMzXMTDW(167070), StringTable.StringLookup.eyvMzXMTDW(167032).ToLower()));
				if (reg != null)
				{
					RegistryKey reg2 = Registry.CurrentUser.OpenSubKey(StringTable.StringLookup.eyvMzXMTDW(167070), true);
					reg2.DeleteSubKeyTree(StringTable.StringLookup.eyvMzXMTDW(167032).ToLower());
					reg2.Close();
					reg.Close();
				}

				// The key path is built from a second format string, the company name and the
				// product name from cGlobalSettings, and opened writable.
				reg = Registry.LocalMachine.OpenSubKey(string.Format(StringTable.StringLookup.eyvMzXMTDW(167090), StringTable.StringLookup.eyvMzXMTDW(167070), cGlobalSettings.GetCompanyName(), cGlobalSettings.GetProductNameFromDesc_AlwaysPro()), true);
				if (reg != null)
				{
					// DeleteValue throws if the value is absent, which the outer catch logs; this
					// is the final step, so nothing is skipped.
					reg.DeleteValue(StringTable.StringLookup.eyvMzXMTDW(164060));
					reg.Close();
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167046), ex);
			}
		}

		
		/// <summary>
		/// Calls the native expire function and then re-reads the trial status, discarding both
		/// results; exceptions are logged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SetExpireKey()
		{
			bool bret = false;
			try
			{
				ExpireTrial();

				ReadTrialStatus();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167116), ex);
			}
			return bret;
		}
		
		/// <summary>
		/// Passes only sKey to the native install function and returns its result, or false when
		/// the call throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool InstallKey(string sName, string sKey, bool bInstallOnExit, bool isResetKey = false)
		{
			bool bRet = false;
			try
			{
				bRet = InstallLicenseKey(sKey);
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167148), ex);
			}
			return bRet;
		}


		/// <summary>
		/// Returns the native registration check, or false if it throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool InstallKeyNew(string sName, string sKey, bool bInstallOnExit)
		{
			bool bRet = false;
			try
			{
				bRet = CheckRegistered();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167148), ex);
			}
			return bRet;
		}

		/// <summary>
		/// Returns the native key removal result, or false if it throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool UninstallKey()
		{
			bool bRet = false;
			try
			{
				bRet = RemoveLicenseKey();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167176), ex);
			}
			return bRet;
		}

		/// <summary>
		/// Returns the native validation result for sKey, or false if the call throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsValidKey(string sName, string sKey, bool bUpdateEnvironment)
		{
			bool bRet = false;
			try
			{
				bRet = ValidateKey(sKey);
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167208), ex);
			}
			return bRet;
		}
	
		/// <summary>
		/// Returns the native environment refresh result, or false if it throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool UpdateEnvironment()
		{
			bool bRet = false;
			try
			{
				bRet = RefreshEnvironment();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167236), ex);
			}
			return bRet;
		}

		/// <summary>
		/// Reads a native user string into a byte buffer of nLength bytes; the out string is always
		/// assigned, empty when the read fails or throws, and a negative nLength throws when the
		/// array is allocated and ends as false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetUserString(int nIndex, out string sUserString, int nLength)
		{
			bool bRet = false;
			string sStr = string.Empty;
			try
			{
				byte[] lpUserString = new byte[nLength];
				bRet = ReadUserString(nIndex, lpUserString, nLength);
				if (bRet)
				{
					// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
					// .NET Core, so the decoded text depends on the runtime and machine.
					sStr = System.Text.Encoding.Default.GetString(lpUserString);
					if (!string.IsNullOrEmpty(sStr))
					{
						// Trim strips the buffer's unused NUL bytes from both ends, so a 64-byte
						// buffer holding a 5-character value yields a 5-character string.
						sStr = sStr.Trim('\0');
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167278), ex);
			}
			sUserString = sStr;
			return bRet;
		}


		/// <summary>
		/// Passes the string to the native writer and returns its result, or false if the call
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SetUserString(int nIndex, string sUserString)
		{
			bool bRet = false;
			try
			{
				bRet = WriteUserString(nIndex, sUserString);
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167330), ex);
			}
			return bRet;
		}

		/// <summary>
		/// Widens the native total trial days to long, returning 0 after logging on an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public long TotalAllowedTrialPeriod()
		{
			int iDays = 0;
			try
			{
				iDays = ReadTrialPeriodTotal();
				return iDays;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167382), ex);
			}
			return iDays;
		}

		/// <summary>
		/// Returns the text at the native pointer read with PtrToStringAuto, or an empty string
		/// when the pointer is zero or the call throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetEnvironmentVariable(string sEnvName)
		{
			string strEnvPath = string.Empty;
			try
			{
				IntPtr lpBuffer = ReadEnvironmentVariable(sEnvName);
				if (lpBuffer != IntPtr.Zero)
				{
					strEnvPath = Marshal.PtrToStringAuto(lpBuffer);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.eyvMzXMTDW(167436), ex);
			}
			return strEnvPath;
		}
	}
}
