/*
 * Declares the NovaSenha unit's static fields. Mail and the data reader are [ThreadStatic], so
 * each thread has its own copy starting at null. cdoBasic, username, senhaserver and servidor are
 * single copies shared by all threads. ClassInit has an empty body.
 */
#pragma warning disable 109

using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Security;
using System.Web.Mail;
using System.Web.UI;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using FirebirdSql.Data.FirebirdClient;
using UnCliptografia.Units;
using Delphi=Borland.Delphi;
	namespace NovaSenha.Units{
		public sealed class NovaSenha
		{
			[System.ThreadStatic]
			public static MailMessage Mail;
			public static object cdoBasic;
			public static string username;
			public static string senhaserver;
			public static string servidor;
			[System.ThreadStatic]
			public static FbDataReader dr;

			public static void ClassInit()
			{
			}

			private class Implementation
			{
				private TWebForm1 TWebForm1;
			} /* Implementation */
		} /* NovaSenha */

	}
