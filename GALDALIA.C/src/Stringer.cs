namespace GALDALIA.C
{
  /// <summary>
  /// Flags that can be combined to put the delimiter before, after or on both sides of a join.
  /// </summary>
  public enum JoinDelimiter {
      Nowhere = 0,
      Front = 1,
      Back = 2,
      Both = Front | Back };
  // Used to convert a object into a string
  public delegate string Stringer(object o);
}
