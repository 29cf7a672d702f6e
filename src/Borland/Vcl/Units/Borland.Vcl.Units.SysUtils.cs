/*
 * Sets up locale handling for the runtime units. ClassInit turns on traditional class names and
 * hands InitLocaleOverride to the runtime as its VCLInitLocaleOverride callback. It then calls
 * InitPlatformId, InitFileChars and GetFormatSettings, in that order. InitLocaleOverride looks in
 * the registry for a UI culture named for the running program, applies it to the current thread
 * and stores the result in OverrideUICulture.
 */
#pragma warning disable 109

using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Delphi=Borland.Delphi;
	namespace Borland.Vcl.Units{
		public sealed partial class SysUtils
		{


			internal static void InitLocaleOverride()
			{
				// The lookup runs only while OverrideUICulture is null; both endings below set it,
				// so later calls return at once.
				if(OverrideUICulture == null){
					RegistryPermission permission;
					RegistryKey reg;
					object val;
					// Asserting registry read access lets the lookup pass stack walks even when
					// callers lack that permission; the finally block reverts the assertion on
					// every exit path.
					permission = new RegistryPermission(RegistryPermissionAccess.Read, "\\");
					try{
						permission.Assert();
						try{
							reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Borland\\Locales", false);
							if(reg == null){
								reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Borland\\Locales", false);
							}
							if(reg != null){
								// The key under the current user is tried first and the one under
								// the local machine only if it is missing. With no managed entry
								// assembly, the value name is the process main module path;
								// otherwise it is the entry assembly's location. The key's default
								// value is the fallback.
								bool IsConsoleProgram = Assembly.GetEntryAssembly() == null;
								string prog;
								if(IsConsoleProgram){
									prog = Process.GetCurrentProcess().MainModule.FileName;
								} else {
									prog = Assembly.GetEntryAssembly().Location;
								}
								val = reg.GetValue(prog);
								if(val == null){
									val = reg.GetValue(String.Empty);
								}
								// Only a non-empty string is used. For example, pt-BR becomes new
								// CultureInfo("pt-BR"); an unknown name throws, is swallowed, and
								// leaves the override null.
								if(val is String && ((string)val).Length != 0){
									if(IsConsoleProgram){
										OverrideUICulture = TryGetCultureFromCodeTable((string)val);
									}
									if(OverrideUICulture == null){
										try{
											OverrideUICulture = new CultureInfo((string)val);
										} catch(Exception __exception){
											object e = __exception is RuntimeWrappedException ? ((RuntimeWrappedException)__exception).WrappedException : __exception;
											Delphi.Units.System.ExceptObject = e;
											Delphi.Units.System.ExceptObject = null;
										}
									}
								}
								reg.Close();
							}
						}finally{
							CodeAccessPermission.RevertAssert();
						}
					} catch(SecurityException e){
						Delphi.Units.System.ExceptObject = e;
						Delphi.Units.System.ExceptObject = null;
					} catch(Exception __exception){
						object e = __exception is RuntimeWrappedException ? ((RuntimeWrappedException)__exception).WrappedException : __exception;
						Delphi.Units.System.ExceptObject = e;
						throw;
					}
					// With no override, the current UI culture itself is cached, which also marks
					// the lookup as done; otherwise the thread's UI culture is set only if it
					// differs.
					if(OverrideUICulture == null){
						OverrideUICulture = Thread.CurrentThread.CurrentUICulture;
					} else if(!Thread.CurrentThread.CurrentUICulture.Equals(OverrideUICulture)){
						Thread.CurrentThread.CurrentUICulture = OverrideUICulture;
					}
				}
			}

			public static void ClassInit()
			{
				Delphi.Units.System.TraditionalClassNames = true;
				Delphi.Units.System.VCLInitLocaleOverride = InitLocaleOverride;
				InitPlatformId();
				InitFileChars();
				GetFormatSettings();
			}


			private class Implementation
			{
				private TMbcsByteType TMbcsByteType;
				private TSysLocale TSysLocale;
				private TLangRec TLangRec;
				private TLanguages TLanguages;
				private TFormatSettings TFormatSettings;
				private TLocaleOptions TLocaleOptions;
				private FileStream TOpenedFile;
				private TSearchRec TSearchRec;
				private TFilenameCaseMatch TFilenameCaseMatch;
				private TFloatFormat TFloatFormat;
				private TReplaceFlags TReplaceFlags;
				private ExceptionHelper ExceptionHelper;
				private TTimeStamp TTimeStamp;
				private ushort[] TDayTable;
				private EOSError EOSError;
				private EAbort EAbort;
				private IReadWriteSync IReadWriteSync;
				private TMultiReadExclusiveWriteSynchronizer TMultiReadExclusiveWriteSynchronizer;
				private TMultiReadExclusiveWriteSynchronizer TMREWSync;
				private EExternal EExternal;
				private EExternalException EExternalException;


			} /* Implementation */

		}

	}
