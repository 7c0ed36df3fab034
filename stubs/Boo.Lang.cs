// Stands in for the Boo.Lang library that CarSelection imports: no member of it is called, so the
// namespace is all it holds.
namespace Boo.Lang { }
