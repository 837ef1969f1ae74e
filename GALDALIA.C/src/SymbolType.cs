using System;

namespace GALDALIA.C
{
  // type of a symbol in the symbol table, thats we use to parse
  // various C contructs depending on types
  public enum SymbolType {Unknown, Value, Type};
}
