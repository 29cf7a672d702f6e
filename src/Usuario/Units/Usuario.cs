using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using ControleMessageBox.Units;
using Default.Units;
using FirebirdSql.Data.FirebirdClient;
using Global.Units;

namespace Usuario.Units
{
    /// <summary>
    /// Forced by velleria after Default, so the data-access units are initialized before it.
    /// </summary>
    public sealed partial class Usuario
    {
        
    }
}
