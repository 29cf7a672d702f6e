using Borland.Delphi;
using Borland.Delphi.System;

namespace Borland.Delphi.Units
{
    /// <summary>
    /// Stand-alone type for the Delphi system unit, the first one velleria forces.
    /// </summary>
    public sealed partial class System
    {
    }
}
