/*
 * Numbers the modem kinds, keeping None at 0 for no modem apart from Unknown at 1 for a modem that
 * was not identified.
 */
namespace Garlavia.Melmedor.DataModel
{
    public enum ModemType
    {
        None = 0,
        Unknown = 1,
        MultiTechGprs = 2,
        MultiTechVerizon = 3,
        MultiTechSprint = 4,
        MultiTechDialup = 5,
        MultiTechEv3Verizon = 6,
        MultiTechH5Gprs = 7,
        Lat3Att = 8,
        Lvw3Verizon = 9,
        BaseModem = 10,
        CDMAAnalog = 11,
        Digi = 12,
        ExternalUSR = 13,
        GPRSMarconi = 14,
        GPRSTelit = 15,
        Hughes9502 = 16,
        Iridium = 17,
        PremierEvo = 18,
    }
}
