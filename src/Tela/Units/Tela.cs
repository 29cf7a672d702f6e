using Borland.Delphi;
using Borland.Delphi.Consts;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using Default.Units;
using FirebirdSql.Data.FirebirdClient;
using Global.Units;

namespace Tela.Units
{
    /// <summary>
    /// Main-screen unit, forced last in the startup order.
    /// </summary>
    public sealed partial class Tela
    {
    }
}
