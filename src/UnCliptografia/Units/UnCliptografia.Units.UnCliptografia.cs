/*
 * Provides two string transforms. Criptografia returns a one-way MD5 digest. Crypt reversibly
 * turns text into a hex string ("C") or back ("D"), using a random seed byte, addition modulo 255,
 * chaining and a repeating key XOR.
 */
#pragma warning disable 109

using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Security;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using FirebirdSql.Data.FirebirdClient;
using Delphi=Borland.Delphi;
	namespace UnCliptografia.Units{
		public sealed class UnCliptografia
		{
			public static string Criptografia(string aTexto)
			{
				// FormsAuthentication returns the digest as hexadecimal text, so equal inputs
				// always give the same 32-character result.
				return FormsAuthentication.HashPasswordForStoringInConfigFile(aTexto, "MD5");
			}

			public static string Crypt(string Action, string Src)
			{
				string Result = default(string);
				int a;
				int i;
				int j;
				int ch;
				try{
					if(Delphi.Units.System.Length(Src) == 0){
						Result = "";
					} else {
						string Key;
						string Dest;
						Key = "<CRYPT_KEY>";
						Dest = "";
						int KeyLen = Key.Length;
						j = 0;
						int r = 256;
						// A random seed from 0 to 255 is written first as two hex digits. Each
						// character then becomes (code + previous byte) mod 255, XORed with the
						// next key character, and each output byte feeds the next step. For
						// example, with seed 0x20 and 'A' (65): 65 + 32 = 97, and 97 mod 255 = 97,
						// before the XOR.
						if(Action == "C".ToUpper()){
							Delphi.Units.System.Randomize();
							i = Delphi.Units.System.Random(r);
							Dest = Borland.Vcl.Units.SysUtils.Format("%1.2x", new object[]{i});
							for(int k = 1; k <= Src.Length; k++){
								a = (Src[k - 1] + i) % 255;
								if(j < KeyLen){
									j = j + 1;
								} else {
									j = 1;
								}
								a ^= Key[j - 1];
								Dest += Borland.Vcl.Units.SysUtils.Format("%1.2x", new object[]{a});
								i = a;
							}
						} else if(Action == "D".ToUpper()){
							i = Borland.Vcl.Units.SysUtils.StrToInt("$" + Delphi.Units.System.Copy(Src, 1, 2));
							int k = 3;
							do{
								a = Borland.Vcl.Units.SysUtils.StrToInt("$" + Delphi.Units.System.Copy(Src, k, 2));
								if(j < KeyLen){
									j = j + 1;
								} else {
									j = 1;
								}
								ch = a ^ Key[j - 1];
								// Decoding undoes the addition. With seed 200 and code 100, the
								// encoder produced 300 mod 255 = 45; since 45 <= 200, the result
								// is 255 + 45 - 200 = 100. In the unwrapped case it is plain
								// subtraction: 97 - 32 = 65.
								if(ch <= i){
									ch = 255 + ch - i;
								} else {
									ch = ch - i;
								}
								Dest += (char)ch;
								i = a;
								k += 2;
							} while(k < Src.Length);
						}
						Result = Dest;
					}
				} catch(Exception __exception){
					object e = __exception is RuntimeWrappedException ? ((RuntimeWrappedException)__exception).WrappedException : __exception;
					Delphi.Units.System.ExceptObject = e;
					Delphi.Units.System.ExceptObject = null;
				}
				return Result;
			}

			public static void ClassInit()
			{
			}


		} /* UnCliptografia */

	}
