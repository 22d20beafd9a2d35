// Stand-in for the Tapper package, which no registry here serves: only the attribute that marks
// the types Tapper turns into TypeScript. It does nothing at build or run time.
using System;

namespace Tapper;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
public sealed class TranspilationSourceAttribute : Attribute
{
}
