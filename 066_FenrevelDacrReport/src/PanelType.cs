/*
 * Enumerates nine panel types plus None, which is zero and the default.
 */
namespace Fenrevel.DacrReport
{
	enum PanelType
	{
		None,
		Ipa4000,
		Ipa100,
		Ipa60,
		Afc1000,
		Afc100,
		Afc50,
		Arc100,
		Pfc6006,
		Pfc4064
	}
}
