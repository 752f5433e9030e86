/*
 * Panel model identifiers as plain ints, numbered from zero in declaration order with Unknown as
 * 0, so inserting a member shifts the value of every member after it.
 */
namespace Fenrevel.Panels.Configuration
{
    public enum PanelModelId
    {
        Unknown = 0,

        JfsIP60,
        JfsIP127,
        JfsIP4000,

        Pfc6075,
        Pfc6075R,
        Pfc6030,
        Pfc6006,
        Pfc6127,
        Pfc6127R,
        Pfc6200,
        Pfc6500,
        Pfc6500R,
        Pfc6800,
        Pfc4064,

        P100,
        P200,
        P300,
        P400,
        P400R,

        Afc50,
        Afc100,
        Afc1000,

        Ipa60,
        Ipa100,
        Ipa4000,

        Arc100
    }
}
