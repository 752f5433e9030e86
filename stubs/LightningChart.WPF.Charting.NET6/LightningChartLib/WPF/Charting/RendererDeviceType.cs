// Stand-in for the LightningChart WPF charting library (a renderer, not served): its renderer choice.
namespace LightningChartLib.WPF.Charting
{
    public enum RendererDeviceType
    {
        Auto,
        AutoPreferD9,
        AutoPreferD11,
        Direct3D9,
        Direct3D11,
        SoftwareOnlyD11
    }
}
