/*
 * Tracks declared names in a stack of nested scopes, so the parser can tell type names from value
 * names. Each scope is a Hashtable from name to a flag that is true for type names.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace GALDALIA.C
{
  public class Symbols : ICloneable
  {

    private Stack s = new Stack();

    public Symbols() { OpenNewScope(); }

    public void Add(string n, bool t)
    {
      if (n != null) {
        Hashtable table = (Hashtable)s.Peek();
        // A name already marked as a type in the current scope stays a type; a value entry can be
        // overwritten.
        if (!(table.Contains(n) && (bool)table[n]))
          table[n] = t;
      }
    }

    public void Add(string n)
    {
      Add(n,false);
    }

    public void Typify(string n)
    {
      Hashtable table = (Hashtable)s.Peek();
      Debug.Assert(table.Contains(n));
      table[n] = true;
    }

    public SymbolType Lookup(string n)
    {
      foreach (Hashtable h in s)
        if (h.Contains(n))
          return (bool)h[n] ? SymbolType.Type : SymbolType.Value;
      return SymbolType.Unknown;
    }

    public void OpenNewScope()
    {
      s.Push(new Hashtable());
    }

    public void CloseScope()
    {
      s.Pop();
    }

    public int Level 
    {
      get {return s.Count;}
    }

    public object Clone()
    {
      Symbols copy = new Symbols();
      ArrayList l = new ArrayList();
      foreach (Hashtable t in s)
        l.Add(t.Clone());
      // Stack enumerates from top to bottom and new Stack(list) pushes in list order, so reversing
      // keeps the innermost scope on top.
      l.Reverse();
      copy.s = new Stack(l);
      return copy;
    }
  }
}
