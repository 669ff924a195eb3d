namespace VELLENO.Dashboard.Structs.Editions
{
  /// <summary>
  /// Rights the host hands over for the board's user, as a number.
  /// </summary>
  public enum UserRights
  {
    None
  }
}
