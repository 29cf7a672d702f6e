using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using FirebirdSql.Data.FirebirdClient;

namespace Global.Units
{
    /// <summary>
    /// Forced by velleria right after the Delphi system unit, ahead of every other site unit.
    /// </summary>
    public sealed class Global
    {
     
    }
}
