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
			public static string DataAnun;
			public static string AFile;
			public static string Extensao;
			public static string Arq;
			public static string Arquivo;
			public static double Tamanho;
			public static double Permitido;
			public static TDateTime DataVencimento;
			public static TDateTime DataAtual;
			public static StringBuilder script;
			public static string DirArq;
			public static StreamReader ArquivoSR;
			public static StreamWriter ArquivoSW;
			public static string ds;
			public static string dm;
			public static string m;
			public static string a;
			public static string h;
			public static string FormatoRSS;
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
