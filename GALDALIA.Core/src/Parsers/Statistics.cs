/*
 * Names parser statistic counters; CounterCount, declared last, equals three, the number of
 * members before it.
 */
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Grammars.Reductions;
using GALDALIA.Core.Passes;
using GALDALIA.Core;

namespace GALDALIA.Core.Parsers
{
    public enum Statistics { Ambiguities, SyntacticallyResolved, SemanticallyResolved, CounterCount };
}
