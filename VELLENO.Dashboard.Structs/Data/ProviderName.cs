namespace VELLENO.Dashboard.Structs.Data
{
  /// <summary>
  /// One data source of an edition: its provider, the name shown in the UI and its legacy numeric code.
  /// </summary>
  public class ProviderName
  {
    public DataProvider DataProvider { get; private set; }
    public string ProviderUIName { get; private set; }
    public int LegacyProviderValue { get; private set; }

    public ProviderName(DataProvider dataProvider, string providerUIName, int legacyProviderValue)
    {
      DataProvider = dataProvider;
      ProviderUIName = providerUIName;
      LegacyProviderValue = legacyProviderValue;
    }
  }
}
