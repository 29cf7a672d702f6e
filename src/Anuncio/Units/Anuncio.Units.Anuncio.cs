/*
 * Holds static state for the Anuncio unit. Most fields are [ThreadStatic], so each thread works on
 * its own copy, and that copy starts at null, zero or the type's default on every new thread.
 * ClassInit has an empty body, so calling it sets none of these fields.
 */
#pragma warning disable 109

using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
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
	namespace Anuncio.Units{
		public sealed partial class Anuncio
		{
			/// <summary>
			/// DataAnun and Arquivo have no ThreadStatic attribute, so each is one copy shared by
			/// every thread, and a write from one thread is seen by all the others.
			/// </summary>
			public static string DataAnun;
			[ThreadStatic]
			public static string AFile;
			[ThreadStatic]
			public static string Extensao;
			[ThreadStatic]
			public static string Arq;
			public static string Arquivo;
			[ThreadStatic]
			public static double Tamanho;
			[ThreadStatic]
			public static double Permitido;
			[ThreadStatic]
			public static TDateTime DataVencimento;
			[ThreadStatic]
			public static TDateTime DataAtual;
			[ThreadStatic]
			public static StringBuilder script;
			[ThreadStatic]
			public static string DirArq;
			[ThreadStatic]
			public static StreamReader ArquivoSR;
			[ThreadStatic]
			public static StreamWriter ArquivoSW;
			[ThreadStatic]
			public static string ds;
			[ThreadStatic]
			public static string dm;
			[ThreadStatic]
			public static string m;
			[ThreadStatic]
			public static string a;
			[ThreadStatic]
			public static string h;
			[ThreadStatic]
			public static string FormatoRSS;
			[ThreadStatic]
			public static DateTime DataHora;

			public static void ClassInit()
			{
			}

			private class Implementation
			{
				private TWebForm1 TWebForm1;
			} /* Implementation */
		} /* Anuncio */

	}
