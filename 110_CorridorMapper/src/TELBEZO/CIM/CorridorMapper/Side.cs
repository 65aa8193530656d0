/*
 * Left is 0 and Right is 1. Invalid is -1 and Neutral is 99.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.CorridorMapper{

  internal enum Side { Invalid = -1,Left,Right, Neutral=99}
}
