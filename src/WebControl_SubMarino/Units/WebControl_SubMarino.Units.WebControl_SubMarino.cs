/*
 * Declares the WebControl_SubMarino unit class: its static ClassInit has an empty body, so calling
 * it changes nothing, and a private nested class holds one TWebUserControl1-typed field.
 */
#pragma warning disable 109

using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using FirebirdSql.Data.FirebirdClient;
using Delphi=Borland.Delphi;
	namespace WebControl_SubMarino.Units{
		public sealed class WebControl_SubMarino
		{
			public static void ClassInit()
			{
			}

			private class Implementation
			{
				private TWebUserControl1 TWebUserControl1;
			} /* Implementation */
		} /* WebControl_SubMarino */

	}
