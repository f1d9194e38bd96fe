// Stand-in for Vector's serialization runtime (Vector.System), which can't be had:
// written from its callers in src/GeneratedFiles, only the members they use.
using System;

namespace Vector.System
{
	/// A 128-bit class id; two equal ids compare equal.
	public readonly record struct Uuid(Guid Value);
}
