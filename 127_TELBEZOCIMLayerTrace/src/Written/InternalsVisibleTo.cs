// LayerBoss opens LayerTrace's window on a layer it cannot delete (its report's trace buttons).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TELBEZO.CIM.LayerBoss")]
