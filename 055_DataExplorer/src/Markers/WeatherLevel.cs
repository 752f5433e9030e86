/*
 * Describes one weather level. ToString builds a label with an optional sensor prefix, underscores
 * turned into spaces, and degree and squared symbols in the unit.
 */
namespace DataExplorer.Markers;

public class WeatherLevel
{
  public int Index { get; set; }
  public string Name { get; set; }
  public string Unit { get; set; }

  public string Sensor { get; set; }

  public override string ToString()
  {
    return
      (string.IsNullOrEmpty(Sensor) ? string.Empty : Sensor + ": ") +
      Name.Replace("_", " ") + " " +
      Unit.Replace("deg", "°").Replace("2_", "²");
  }
}
