using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using ControleMessageBox.Units;
using Default.Units;
using FirebirdSql.Data.FirebirdClient;
using Global.Units;

namespace Login.Units
{
    /// <summary>
    /// Forced by velleria after UnCliptografia and before Classificados in the startup sequence.
    /// </summary>
    public sealed partial class Login
    {
    }
}
